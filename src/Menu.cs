/*
 * Drives the game screen through one static state value: assigning Menu.state runs the side
 * effects for the new state. These include pausing or unpausing the spawner, toggling the pause,
 * win and lose menus, the dark overlay and the ad banner, and starting the bonus sequence. Awake
 * looks up the scene objects by name and caches them in static fields, so the setter depends on a
 * Menu having awoken first. Win turns a score fraction into zero to three stars before switching
 * to won, and Lose switches to lost only once.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {
	/// <summary>
	/// Backing field for state; assign through the property so the side effects run.
	/// </summary>
	private static States _state;
	
	public static GameObject darkOverlay;
	public static GameObject pauseButton;
	public static GameObject pauseMenu;
	public static GameObject wonMenu;
	public static GameObject lostMenu;
	
	private static Spawner spawner;
	private static StarsCanvas displayStars;
	private static Countdown countdown;
	public static ViolinTransition violinTransition;
	private static MovingTransition[] transitionable;
	private static TimeBar timer;
	private static Stack stack;
	private static Spent spent;
	private static OtherSounds otherSounds;
	private static Menu instance;
	
	/// <summary>
	/// Star thresholds as percentages; Win divides them by 100 to compare them with a fraction.
	/// </summary>
	private static readonly int ONE_STAR = 33;
	private static readonly int TWO_STARS = 66;
	private static readonly int THREE_STARS = 90;
	
	public enum States {songSelect, resuming, playing, paused, bonus, won, lost}
	/// <summary>
	/// The setter does not check whether the value changed, so assigning the same state again
	/// repeats its side effects, such as restarting the countdown or starting another
	/// WaitAndAdvance coroutine.
	/// </summary>
	public static States state {
		get { return _state; }
		set {
			_state = value;
			Debug.Log("changing state to " + state);
			
			if (value == States.paused) {
				spawner.Pause();
				Spawner.canAdvance = false;
				pauseMenu.SetActive(true);
			}
			
			if (value == States.resuming) {
				otherSounds.StopPlaying();
				countdown.StartCountdown();
				spawner.Pause();
			}
			
			if (value == States.playing){
				spawner.Unpause();
				pauseButton.SetActive(true);
				pauseMenu.SetActive(false);
				wonMenu.SetActive(false);
				lostMenu.SetActive(false);
				// A new WaitAndAdvance coroutine starts on each entry into playing, including
				// after every resume countdown.
				spawner.StartCoroutine(spawner.WaitAndAdvance());
			}
			
			if (value == States.bonus) {
				spawner.Pause();
				stack.Reset();
				spent.Reset();
				GhiulBar.amount = 0;
				TimeBar.amount = Performance.amount;
				Spawner.canAdvance = false;
				
				// Runs on the cached Menu instance because this setter is static and a coroutine
				// needs a MonoBehaviour to host it.
				instance.StartCoroutine(instance.PlayDedicatiiThenShowBonus());
			}
			
			if (value == States.won) {
				wonMenu.SetActive(true);
			}
			
			if (value == States.lost) {
				Spawner.canAdvance = false;
				Spawner.spawningNotes = false;
				spawner.EraseNotes();
				lostMenu.SetActive(true);
			}
			
			// banner visibility
			if (value == States.paused || value == States.won || value == States.lost) {
				darkOverlay.SetActive(true);
				Ads.ShowBanner();
			}
			else {
				darkOverlay.SetActive(false);
				Ads.HideBanner();
			}
			
			// pause button visibility
			if (value != States.playing) {
				pauseButton.SetActive(false);
			}

			// bonus visibility
			if (value != States.bonus) {
				HideBonus();
				stack.ClearMoney();
			}
			
			// won visibility
			if (value != States.won) {
				wonMenu.SetActive(false);
			}
			
			// lost visibility
			if (value != States.lost) {
				lostMenu.SetActive(false);
			}
			
			// pause visibility
			if (value != States.paused) {
				pauseMenu.SetActive(false);
			}
			
			if (value == States.songSelect) {
				Application.LoadLevel("First");
			}
			// The interstitial is requested after the banner, on each entry into won, lost or
			// paused.
			if (value == States.won || value == States.lost || value == States.paused) {
				Ads.ShowInterstitial();
			}
		}
	}
	
	void Awake() {
		darkOverlay = GameObject.Find("Dark Overlay");
		pauseButton = GameObject.Find("Pause Button");
		pauseMenu = GameObject.Find("Pause Menu");
		wonMenu = GameObject.Find("Win Menu");
		lostMenu = GameObject.Find("Lose Menu");
		spawner = GameObject.Find("Spawner").GetComponent<Spawner>();
		displayStars = GameObject.Find("Win Stars").GetComponent<StarsCanvas>();
		countdown = GameObject.Find("Countdown").GetComponent<Countdown>();
		violinTransition = GameObject.Find("Violin").GetComponent<ViolinTransition>();
		timer = GameObject.Find("Time Bar").GetComponent<TimeBar>();
		stack = GameObject.Find("Stack").GetComponent<Stack>();
		spent = GameObject.Find("Spent Text").GetComponent<Spent>();
		otherSounds = GameObject.Find("Other Sounds").GetComponent<OtherSounds>();
		
		instance = this;
		
		// Caches the MovingTransition of each object tagged Transitionable; ShowBonus and
		// HideBonus slide these in and out.
		GameObject[] transitionableObjects = GameObject.FindGameObjectsWithTag("Transitionable");
		transitionable = new MovingTransition[transitionableObjects.Length];
		for (int i = 0; i < transitionableObjects.Length; i++) {
			transitionable[i] = transitionableObjects[i].GetComponent<MovingTransition>();
		}
	}
	
	public void Pause() {
		state = States.paused;
	}
	
	public void Resume() {
		state = States.resuming;
	}
	
	public void SelectSong() {
		state = States.songSelect;
	}
	
	/// <summary>
	/// per is a fraction of 1, compared with 0.33, 0.66 and 0.90. For example, per 0.7 gives 2
	/// stars, per 0.95 or 1.0 gives 3, and a negative per matches no range and keeps 0.
	/// </summary>
	public static void Win(float per) {
		float oneStarCoeff = ONE_STAR / 100f;
		float twoStarsCoeff = TWO_STARS / 100f;
		float threeStarsCoeff = THREE_STARS / 100f;
		int starsNr = 0;
		
		if (0f <= per && per < oneStarCoeff) {
			starsNr = 0;
		}
		if (oneStarCoeff <= per && per < twoStarsCoeff) {
			starsNr = 1;
		}
		if (twoStarsCoeff <= per && per < threeStarsCoeff) {
			starsNr = 2;
		}
		if (threeStarsCoeff <= per && per < 100f) {
			starsNr = 3;
		}

		// The stars are stored on the current song before the won menu is activated; the star
		// display is filled after that.
		Songs.currentSong.stars = starsNr;
		
		state = States.won;
		displayStars.Display(starsNr);
	}
	
	public static void Lose() {
		// This guard keeps repeated Decrease calls from rerunning the lost side effects, such as
		// erasing notes and requesting another interstitial.
		if (state != States.lost)
			state = States.lost;
	}
	
	private static void ShowBonus() {
		foreach (MovingTransition mt in transitionable) {
			mt.StartShowing();
		}
	}
	
	public static void HideBonus() {
		foreach (MovingTransition mt in transitionable) {
			mt.StartHiding();
		}
	}
	
	/// <summary>
	/// Plays dedicatiiClip and waits 2.33 seconds. It then starts the time bar, shrinks the violin
	/// and slides the bonus panels in.
	/// </summary>
	IEnumerator PlayDedicatiiThenShowBonus() {
		otherSounds.PlayClip(otherSounds.dedicatiiClip);
		yield return new WaitForSeconds(2.33f);
		timer.StartTimer();
		violinTransition.StartShrink();
		ShowBonus();
	}
}
