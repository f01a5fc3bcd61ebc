/*
 * Keeps a shine sprite pulsing and spinning every frame. Pulse alternates between growing and
 * shrinking by a fixed step, with the grow and shrink flags always holding opposite values after
 * Start. Spin eases the rotation toward one degree less on z. Both steps are per frame, so speed
 * depends on frame rate.
 */
using UnityEngine;

public class PopupShine : MonoBehaviour {

	///////// Private fields

	private bool grow;
	private bool shrink;
	private static readonly float SPIN_SPEED = 0.15f;
	private static readonly float PULSE_SPEED = 0.004f;
	private static readonly float TARGET_SIZE = 1.35f;

	void Start () 
	{
		shrink = false;
		grow = true;
	}
	
	void Update () 
	{
		Pulse ();
		Spin ();
	}

	void Spin ()
	{
		// Lerping 0.15 of the way toward a target one degree ahead turns about 0.15 degrees per
		// frame, toward lower z angles.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(0,0,(transform.rotation.eulerAngles.z - 1))),SPIN_SPEED);
	}

	void Pulse ()
	{
		if (grow) 
		{
			transform.localScale = new Vector3(transform.localScale.x+PULSE_SPEED,transform.localScale.y+PULSE_SPEED,transform.localScale.z);
			// Starting from scale 1, reaching 1.35 takes 88 frames of 0.004 each. Only x is
			// tested, and z is never changed.
			if (transform.localScale.x >= TARGET_SIZE) 
			{
				grow = false;
				shrink = true;
			}
		} 
		else if (shrink) {
			transform.localScale = new Vector3(transform.localScale.x-PULSE_SPEED,transform.localScale.y-PULSE_SPEED,transform.localScale.z);
			if (transform.localScale.x <= 1) 
			{
				shrink = false;
				grow = true;
			}
		}
	}
}
