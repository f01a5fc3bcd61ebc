/*
 * Makes the object breathe by changing its x and y scale by 0.01 every frame. It switches between
 * growing and shrinking every half second. Both phases take the same time, so at a steady frame
 * rate the scale returns to its starting value.
 */
using UnityEngine;

public class bonusAnimation : MonoBehaviour {

	private bool resize;
	private float timer;
	private readonly float MAXTIMER = 0.5f;

	void Update () 
	{
		timer += Time.deltaTime;

		if(timer >= MAXTIMER)
		{
			timer = 0;
			resize = !resize;
		}

		if(resize)
		{
			transform.localScale += new Vector3(0.01f,0.01f);
		}
		else
		{
			transform.localScale -= new Vector3(0.01f,0.01f);
		}
	}
}
