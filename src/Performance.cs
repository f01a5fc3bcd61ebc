/*
 * Keeps a static score from 0 to 100 that starts at 50. Increase adds 2, and Decrease subtracts 4,
 * calling Menu.Lose at 0. Each assignment clamps the value, then pushes it to the music volume,
 * the cursor height and the alpha of three glow sprites. Awake must set instance before the first
 * assignment in Start.
 */
using UnityEngine;

public class Performance : MonoBehaviour {
	static readonly int INCREASE_AMOUNT = 2;
	static readonly int DECREASE_AMOUNT = 4;
	static readonly int INITIAL_AMOUNT = 50;
	
	static readonly int TRANSITION_DISTANCE = 3;
	static readonly int RED_YELLOW_CENTER = 33;
	static readonly int YELLOW_GREEN_CENTER = 66;

	static readonly int TRANSITION_WIDTH = 2 * TRANSITION_DISTANCE;
	
	public SpriteRenderer greenGlow;
	public SpriteRenderer yellowGlow;
	public SpriteRenderer redGlow;
	
	static Performance instance;
	
	public Transform cursor;
	static int _amount;
	static readonly float CURSOR_EMPTY = -1.25f;
	static readonly float CURSOR_FULL = -CURSOR_EMPTY;
	static readonly float CURSOR_LENGTH = Mathf.Abs(CURSOR_EMPTY - CURSOR_FULL);
	
	public static int amount {
		get { return _amount; }
		private set {
			_amount = Mathf.Clamp(value, 0, 100);
			// The volume runs from 0.5 at amount 0 to 1.0 at 100.
			GameMusic.source.volume = 0.5f + (_amount / 200.0f);
			
			Vector3 newPos = instance.cursor.localPosition;
			// Maps 0..100 onto cursor y from -1.25 to 1.25; amount 50 gives y 0.
			newPos.y = CURSOR_EMPTY + (_amount / 100f) * CURSOR_LENGTH;
			instance.cursor.localPosition = newPos;
			
			instance.redGlow.color = new Color(1f, 1f, 1f, instance.RedAlpha());
			instance.greenGlow.color = new Color(1f, 1f, 1f, instance.GreenAlpha());
			instance.yellowGlow.color = new Color(1f, 1f, 1f, instance.YellowAlpha());
		}
	}
	
	void Awake() {
		instance = this;
	}
	
	void Start() {
		amount = INITIAL_AMOUNT;
	}
	
	public static void Increase() {
		amount = amount + INCREASE_AMOUNT;
	}
	
	public static void Decrease() {
		amount = amount - DECREASE_AMOUNT;
		if (amount <= 0) {
			Menu.Lose();
		}
	}
	
	public static void Reset() {
		amount = INITIAL_AMOUNT;
	}
	
	float RedAlpha() {
		if (amount <= RED_YELLOW_CENTER - TRANSITION_DISTANCE) {
			return 1;
		}
		else if (amount >= RED_YELLOW_CENTER + TRANSITION_DISTANCE) {
			return 0;
		}
		else {
			// Red fades out linearly between 30 and 36; amount 33 gives 1 - 3/6 = 0.5.
			return 1 - ((amount - (RED_YELLOW_CENTER - TRANSITION_DISTANCE)) / (float) TRANSITION_WIDTH);
		}
	}
	
	float GreenAlpha() {
		if (amount <= YELLOW_GREEN_CENTER - TRANSITION_DISTANCE) {
			return 0;
		}
		else if (amount >= YELLOW_GREEN_CENTER + TRANSITION_DISTANCE) {
			return 1;
		}
		else {
			// Green fades in linearly between 63 and 69; amount 66 gives 3/6 = 0.5.
			return (amount - (YELLOW_GREEN_CENTER - TRANSITION_DISTANCE)) / (float) TRANSITION_WIDTH;
		}
	}
	
	float YellowAlpha() {
		// Yellow mirrors red up to 50 and green above it, so it is fully opaque from 36 through
		// 63.
		if (amount <= 50) {
			return 1 - RedAlpha();
		}
		else {
			return 1 - GreenAlpha();
		}
	}
}
