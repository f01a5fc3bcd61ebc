/*
 * Scales this object and an attached transform together at SPEED units per second. StartShrink
 * heads toward TARGET_SCALE and deactivates the attached object when within EPSILON. StartGrow
 * blocks Spawner advancing, reactivates the attached object and heads back to initialScale.
 * Growing takes priority in Update, and each Start call clears the other flag. Example: from (1,
 * 1, 1) the shrink covers about 1.27 units, which takes about 0.25 s.
 */
using UnityEngine;

public class ViolinTransition : MonoBehaviour {

	private static readonly float EPSILON = 0.001f;
	private static readonly Vector3 TARGET_SCALE = new Vector3 (0.1f, 0.1f, 1f);
	private static readonly float SPEED = 5f;

	/// <summary>
	/// Target of the grow. It defaults to Vector3.zero unless assigned.
	/// </summary>
	[HideInInspector]
	public Vector3 initialScale;

	private bool shrinking = false;
	private bool growing = false;

	public Transform attached;

	void Start () 
	{
        gameObject.SetActive(true);
	}

	public void StartShrink ()
	{
		growing = false;
		shrinking = true;
	}

	public void StartGrow ()
	{
		Spawner.canAdvance = false;
		shrinking = false;
		growing = true;
		attached.gameObject.SetActive (true);
	}
	
	void Update () 
	{
		if (growing) 
		{
			Grow ();
		} 
		else if (shrinking) 
		{
			Shrink();
		}
	}

	void Grow ()
	{
		// MoveTowards never overshoots, so the scale lands exactly on the target.
		Vector3 scale = Vector3.MoveTowards(transform.localScale,initialScale,SPEED * Time.deltaTime);
		transform.localScale = scale;
		attached.localScale = scale;
		if (Vector3.Distance (transform.localScale, initialScale) <= EPSILON) 
		{
			FinishedGrowing ();
		} 		
	}

	void Shrink ()
	{
		Vector3 scale = Vector3.MoveTowards(transform.localScale,TARGET_SCALE,SPEED * Time.deltaTime);
		transform.localScale = scale;
		attached.localScale = scale;
		if (Vector3.Distance (transform.localScale, TARGET_SCALE) <= EPSILON) 
		{
			FinishedShrinking ();
		} 
	}

	void FinishedGrowing ()
	{
		growing = false;
	}

	void FinishedShrinking ()
	{
		shrinking = false;
		attached.gameObject.SetActive (false);		
	}
}
