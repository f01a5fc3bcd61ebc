/*
 * Moves a note from start to destination over DURATION seconds while it grows from
 * Constants.noteStartSize to unit scale, then drifts toward afterDestination. Progress comes from
 * elapsed time minus pauseDelay, so raising pauseDelay by the time spent paused keeps the note
 * from jumping ahead when play resumes. Dissapear destroys the note once, can leave a blip on its
 * button, and ends the song when the note is marked last.
 */
using UnityEngine;

public class Note : MonoBehaviour {
	public static readonly float DURATION = 3.5f;
	public static readonly float SPEED = 1f;
	
	float startTime;
	[HideInInspector] public float pauseDelay;
	Vector3 movementChange, growthChange;
	public GameObject skipBlip;

	[HideInInspector] public bool isLast;
	bool isDissapearing;
	
	[HideInInspector] public Vector3 start;
	[HideInInspector] public Vector3 destination;
	[HideInInspector] public Vector3 afterDestination;
	[HideInInspector] public Transform button;

	[HideInInspector] public int color;
	
	bool reachedDestination;

	void Start () {
		transform.localScale = Constants.noteStartSize;
		growthChange = Vector3.one - Constants.noteStartSize;
		
		startTime = Time.time;
		
		// resolution transformation
		start.x /= ResolutionAdapter.widthCoeff;
		destination.x /= ResolutionAdapter.widthCoeff;
		
		// start.x and destination.x have already been divided by widthCoeff, so the movement
		// vector uses the adjusted width.
		movementChange = destination - start;
		
		pauseDelay = 0;
	}

	void Update () {
		if (Menu.state == Menu.States.playing) {
			float interpCoeff = InterpolationCoeff();
			Vector2 pos = start + interpCoeff * movementChange;

			transform.localPosition = new Vector3(pos.x, pos.y, transform.localPosition.z);
			transform.localScale = Constants.noteStartSize + interpCoeff * growthChange;
		}
		
		// This check runs in every state, and once the destination is reached the note drifts
		// toward afterDestination at SPEED units per second even when the game is not playing.
		if (Vector2.Distance(transform.localPosition, destination) <= 0.01f) {
			reachedDestination = true;
		}
		
		if (reachedDestination) {
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, afterDestination, SPEED * Time.deltaTime);
		}
	}
	
	float InterpolationCoeff() {
		// x is 0 at spawn and 1 after 3.5 unpaused seconds. The 1.7 power starts slowly and speeds
		// up: half the time gives 0.5^1.7 ≈ 0.31 of the path. Values above 1 carry the note past
		// destination along the same line.
		float x = (Time.time - startTime - pauseDelay) / DURATION;
		return Mathf.Pow(x, 1.7f);
	}
	
	public void Dissapear(bool showSkipBlip = false) {
		// The guard stops a second call from spawning another blip or calling SongOver again.
		if (isDissapearing) {
			return;
		}
		
		isDissapearing = true;
		
		if (showSkipBlip) {
			SpawnSkipBlip();
		}
		
		if (isLast) {
			Spawner.SongOver();
		}
		
		Destroy(gameObject);
	}
	
	void SpawnSkipBlip() {
		// The blip is placed at the button's x and y with z -3 and parented to the button, so it
		// follows it.
		GameObject spawnedBlip = Instantiate(skipBlip, new Vector3(button.position.x, button.position.y, -3f), Quaternion.identity) as GameObject;
		spawnedBlip.transform.parent = button;
	}
}
