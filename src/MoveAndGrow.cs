/*
 * Moves the object at a constant velocity per second and scales it by a per-frame factor. With
 * shrinkBack set, it grows for timeToLive, shrinks for the same time, and is then destroyed.
 * Otherwise it grows and is destroyed after timeToLive.
 */
using UnityEngine;

public class MoveAndGrow : MonoBehaviour {

	///////// Public fields

	public bool shrinkBack = false;
	public float timeToLive = 0.25f;
	public float growSpeed = 1.5f;
	public float horizontalSpeed;
	public float verticalSpeed = 1.5f;

	private Vector3 direction;
	private float startTime;

	void Start () {
		startTime = Time.time;
		direction = new Vector3 (horizontalSpeed,verticalSpeed,0);
		// With the defaults and shrinkBack set, the object lives 0.5 s; without shrinkBack, 0.25
		// s.
		Destroy (gameObject, shrinkBack ? 2 * timeToLive : timeToLive);
	}

	void Update () 
	{
		transform.localPosition = transform.localPosition + direction * Time.deltaTime;
		if (shrinkBack && Time.time - startTime >= timeToLive) 
		{
			// Scaling multiplies by (1 − growSpeed·dt) each frame. The shrink therefore mirrors
			// the growth only approximately.
			transform.localScale *= (1 - growSpeed * Time.deltaTime);
		} 
		else 
		{
			transform.localScale *= (1 + growSpeed * Time.deltaTime);
		}
	}

}
