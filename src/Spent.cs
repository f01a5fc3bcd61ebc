/*
 * Shows the running total of money spent. Every assignment also feeds the ghiul bar and counts one
 * bill, and when the count reaches the checkpoint for the current denomination, the stack moves up
 * to the next bill.
 */
using UnityEngine;
using System.Collections;

public class Spent : MonoBehaviour
{
	private static readonly int[] CHECKPOINTS = {2, 4, 6, 8, 10, 12};

	private static int _amount;
	private static Stack stack;
	private static int billsSpent;
	private static TextMesh displayed;

	public static int amount
	{
		get
		{
			return _amount;
		}

		set
		{
			_amount = value;
            displayed.text = value.ToString();
			GhiulBar.Increase();

			billsSpent++;
			// Checkpoints are cumulative bill counts: the 2nd bill moves index 0 to 1, and the 4th
			// moves 1 to 2.
			if (Stack.currentMoneyIndex != CHECKPOINTS.Length && billsSpent == CHECKPOINTS[Stack.currentMoneyIndex])
			{
				stack.NextBill();
			}
		}
	}

	private void Awake()
	{
        displayed = GetComponent<TextMesh>();
		stack = GameObject.Find("Stack").GetComponent<Stack>();
	}

	private void Start()
	{
		Reset();
	}

	public void Reset()
	{
        amount = 0;
		// Cleared after amount because the setter counts the reset itself as a bill.
		billsSpent = 0;
	}
}
