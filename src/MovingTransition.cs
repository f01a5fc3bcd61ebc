/*
 * Slides an object between two anchor transforms. StartShowing or StartHiding sets the target, and
 * Update eases the position toward it each frame until it is within EPSILON, then stops.
 */
using UnityEngine;
using System.Collections;

public class MovingTransition : MonoBehaviour {
	public bool initiallyHidden = true;
	public Transform hidePos, showPos;
	
	Vector3 target;
	bool moving;
	static readonly float EPSILON = 0.01f;
	static readonly float MOVE_SPEED = 7.5f;
	
	void Start() {
		StartCoroutine(WaitAndInit());
	}
	
	IEnumerator WaitAndInit() {
		// After a tiny delay, snaps to the starting anchor; objects tagged "4.6UI" are left where
		// they are.
		yield return new WaitForSeconds(0.001f);
		if (tag != "4.6UI") {
			if (initiallyHidden) {
				transform.position = hidePos.position;
			}
			else {
				transform.position = showPos.position;
			}
		}
	}
	
	public void StartShowing() {
		target = showPos.position;
		moving = true;
	}
	
	public void StartHiding() {
		target = hidePos.position;
		moving = true;
	}
	
	void Update() {
		if (moving)
			Move();
	}
	
	void Move() {
		// Each frame covers MOVE_SPEED * deltaTime of the remaining distance, about 12.5% at 60
		// fps. The motion therefore slows near the target, and the EPSILON check ends it.
		transform.position = Vector3.Lerp(transform.position, target, MOVE_SPEED * Time.deltaTime);
		if (Vector3.Distance(transform.position, target) <= EPSILON) {
			FinishedMoving();
		}
	}
	
	void FinishedMoving() {
		moving = false;
	}
}
