/*
 * Animates the rating sprite and counter after each Pulse. For growTime the scale rises from 1 to
 * 1.1 at full opacity. Over shrinkTime it falls linearly to 0.85, and alpha is scale cubed. After
 * that both become transparent.
 */
using UnityEngine;

public class HitStats : MonoBehaviour {

	///////// Public fields
	public SpriteRenderer precision;
	public TextMesh counter;

	///////// Private fields
	private float startTime;

	private float growTime = 0.065f;
	private float shrinkTime = 0.75f;

	private float normalScale = 1f;
	private float bumpAmount = 0.1f;
	private float undershootAmount = 0.15f;

	private static readonly Color FULLY_TRANSPARENT = new Color(1,1,1,0);
	private static readonly Color FULLY_OPAQUE = new Color(1,1,1,1);

	void Awake ()
	{
		// Far in the past, so no animation phase matches before the first Pulse and both start
		// transparent.
		startTime = -9999;
	}

	public void Pulse ()
	{
		startTime = Time.time;
		transform.localScale = normalScale * Vector3.one;
	}

	void Update () 
	{
		// The J key also triggers a pulse.
		if (Input.GetKeyDown (KeyCode.J)) {
			Pulse ();
		}

		if (Time.time - startTime < growTime) 
		{
			transform.localScale = Vector3.one * (normalScale + (Time.time - startTime) / growTime * bumpAmount);
			counter.color = precision.color = FULLY_OPAQUE;
		} 
		else if (Time.time - (startTime + growTime) < shrinkTime) 
		{
			// Example: halfway through the shrink phase (0.375 s), shrink = 1.1 − 0.5 × 0.25 =
			// 0.975, and alpha = 0.975³ ≈ 0.93.
			float shrink = normalScale + bumpAmount - (Time.time - (growTime + startTime)) / shrinkTime * (undershootAmount + bumpAmount);
			transform.localScale = Vector3.one * shrink;
			Color c = Color.white; c.a = Mathf.Pow (shrink,3);
			counter.color = precision.color = c;
		} 
		else 
		{
			counter.color = precision.color = FULLY_TRANSPARENT;
		}
	}
}
