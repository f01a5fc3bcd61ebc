/*
 * Moves one folded bill: it follows the pointer vertically from the spawn point, and on release
 * slides back and destroys itself. Once a barrier starts its flight, it shrinks, rises and adds
 * the current bill's value to the spent total. Update checks flying first, so a bill in flight
 * ignores release.
 */
using UnityEngine;
using System.Collections;

public class CurrentFolded : MonoBehaviour
{
	private bool flying;
	private bool returning;

	private static readonly int[] MONEY_VALUES = {1, 5, 10, 50, 100, 200, 500};

	private static readonly float EPSILON = 0.001f;
	private static readonly Vector3 SHRUNKEN_SIZE = new Vector3(0.5f, 0.5f, 1);
	private static readonly float SRHINK_SPEED = 1;
	private static readonly float MOVE_SPEED = 10;
	private static readonly float SCROLL_SPEED = 1;

	public void StartFlying()
	{
		flying = true;
		// The value comes from the stack's index at flight start; index 3 adds 50.
		Spent.amount += MONEY_VALUES[Stack.currentMoneyIndex];
	}

	private void Update()
	{
		if(flying)
		{
			Fly();
		}
		else if(returning)
		{
			ReturnToStart();
		}
		else
		{
			FollowMouse();
		}

		if(Input.GetMouseButtonUp(0) && !flying)
		{
			StartReturning();
		}
	}

	private void Fly()
	{
		transform.localScale = Vector3.MoveTowards(transform.localScale, SHRUNKEN_SIZE, SRHINK_SPEED * Time.deltaTime);
		Vector3 currentPos = transform.localPosition;
		currentPos.y += MOVE_SPEED * Time.deltaTime;
		transform.localPosition = currentPos;
	}

	private void FollowMouse()
    {
    	float mousePosY = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
    	// Measured from where the press on the stack began, so the bill moves by the pointer's
    	// travel rather than jumping to the pointer.
    	float deltaMouse = mousePosY - Stack.mouseAnchorY;
    	deltaMouse *= SCROLL_SPEED;
 
    	Vector3 currentPos = transform.position;
		currentPos.y = Stack.foldedSpawnPos.y + deltaMouse;
		transform.position = currentPos;
    }

	private void StartReturning()
	{
		returning = true;
	}

	private void ReturnToStart()
	{
		// Returns at three times flight speed, 30 units per second.
		transform.localPosition = Vector3.MoveTowards(transform.localPosition, Stack.foldedSpawnPos, 3 * MOVE_SPEED * Time.deltaTime);

		if(Vector3.Distance(transform.localPosition, Stack.foldedSpawnPos) <= EPSILON)
		{
			Dissapear();
		}
	}

	private void Dissapear()
	{
		Destroy(gameObject);
	}
}
