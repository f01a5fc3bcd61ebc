/*
 * Shows a hit rating sprite and makes the parent HitStats pulse. The precision code picks one of
 * three sprite arrays, and color indexes into that array.
 */
using UnityEngine;

public class HitPrecision : MonoBehaviour {

	///////// Public fields

	public Sprite[] perfect;
	public Sprite[] close;
	public Sprite[] far;

	///////// Private fields

	private SpriteRenderer sprRen;
	private HitStats hitStats;

	void Awake ()
	{
		sprRen = GetComponent<SpriteRenderer> ();
		hitStats = GetComponentInParent<HitStats> ();
	}

	public void ShowPopup (int precision, int color)
	{
		hitStats.Pulse ();
		Sprite newSprite = null;

		// 1 is perfect, 2 is close, 3 is far. Any other code logs an error and leaves newSprite
		// null, which clears the renderer.
		switch (precision) 
		{
			case 1:
				newSprite = perfect [color];
				break;
			case 2:
				newSprite = close [color];
				break;
			case 3:
				newSprite = far [color];
				break;
			default:
				Debug.LogError ("Invalid precision!");
				break;
		}

		sprRen.sprite = newSprite;
	}
}
