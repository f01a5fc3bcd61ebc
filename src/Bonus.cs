/*
 * Keeps a bonus meter from 0 to 100 drawn as a sliding bar fill; each hit adds one point, and only
 * at 100 does the enter-bonus button appear. Entering bonus mode switches the menu state, raises
 * the time bar and empties the meter.
 */
using UnityEngine;

public class Bonus : MonoBehaviour
{
	private static readonly int INCREASE_AMOUNT = 1;
	private static readonly int INITIAL_AMOUNT;
	private static readonly float FULL_BAR = 250;

	private static Transform fill;

	private static GameObject enterBonusButton;

	private static int _amount;
	private static int amount
	{
		get
		{
			return _amount;
		}
		set
		{
			_amount = Mathf.Clamp(value, 0, 100);
			float fraction = (_amount / 100f);
			// Slides the fill from -125 at 0 to +125 at 100; at 40 it sits at 0.4 * 250 - 125 =
			// -25.
			fill.localPosition = new Vector2(0, fraction * FULL_BAR - FULL_BAR / 2);

			enterBonusButton.SetActive(amount == 100);
		}
	}

	private void Awake()
	{
		fill = GameObject.Find("Bonus Bar Fill").transform;
		enterBonusButton = GameObject.Find("Enter Bonus Button");
	}

	private void Start()
	{
		amount = INITIAL_AMOUNT;
	}

	private void Update()
	{
		if(Input.GetKeyDown(KeyCode.H))
		{
			EnterBonus();
		}
	}

	public void EnterBonus()
	{
		Menu.state = Menu.States.bonus;
		// Closes half the gap to 100: a time bar at 60 becomes 50 + 30 = 80.
		TimeBar.amount = 50 + TimeBar.amount / 2;
		Reset();
	}

	public static void Increase()
	{
		amount += INCREASE_AMOUNT;
	}

	public static void Reset()
	{
		amount = INITIAL_AMOUNT;
	}
}
