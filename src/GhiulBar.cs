/*
 * Fills a bar by 3 for each bill spent; reaching 100 awards one ghiul and empties the bar.
 */
using UnityEngine;

public class GhiulBar : MonoBehaviour
{
	private static readonly int INCREASE_AMOUNT = 3;
	private static readonly float FULL_BAR = 400;

	private static RectTransform fill;

	private static int _amount;
	public static int amount
	{
		get
		{
			return _amount;
		}
		set
		{
			_amount = Mathf.Clamp(value, 0, 100);
			float fraction = (_amount / 100f);
			fill.sizeDelta = new Vector2(fill.sizeDelta.x, fraction * FULL_BAR);

			// Tests the unclamped value, so overflow is dropped: 99 + 3 awards one ghiul and
			// leaves the bar at 0, not 2.
			if(value >= 100)
			{
				GhiulManager.Increase();
				amount = 0;
			}
		}
	}

	private void Awake()
	{
		fill = GameObject.Find("Ghiul Bar Fill").GetComponent<RectTransform>();
	}

	private void Start()
	{
		amount = 0;
	}

	public static void Increase()
	{
		amount += INCREASE_AMOUNT;
	}
}
