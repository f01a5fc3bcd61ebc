/*
 * Keeps a static 0–100 value shown as the height of the "Time Bar Fill" rect, up to 400 units.
 * StartTimer lowers it by one every 0.1 s, so a full bar empties in 10 s. Reaching zero during the
 * bonus state ends the bonus.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeBar : MonoBehaviour {

	private static readonly float DECR_FREQ = 0.1f;
	private static readonly float FULL_BAR = 400f;

	private static RectTransform fill;

	private static int _amount;
	public static int amount {
		get { return _amount; }
		set { 
			_amount = Mathf.Clamp (value, 0, 100);
			float per = ((float) _amount) / 100;
			// Example: amount 25 sets the fill height to 0.25 × 400 = 100.
			fill.sizeDelta = new Vector2 (fill.sizeDelta.x, per * FULL_BAR);

			// Tests the unclamped value. It switches to resuming, adds Spent.amount to the score,
			// and starts the violin grow transition.
			if(value <= 0 && Menu.state == Menu.States.bonus)
			{
				Menu.state = Menu.States.resuming;
				Score.amount += Spent.amount;
                Menu.violinTransition.StartGrow();
            }
		}
	}

	void Awake ()
	{
		fill = GameObject.Find ("Time Bar Fill").GetComponent<RectTransform> ();
	}

	void Start () {
		amount = 0;
	}

	public void StartTimer()
	{
		InvokeRepeating ("Decrease", 0, DECR_FREQ);
	}

	void Decrease ()
	{
		amount--;
		// Stops the repeat once the bar is empty.
		if (amount <= 0) {
			CancelInvoke("Decrease");
		}
	}
}
