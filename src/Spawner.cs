/*
 * Spawns the notes of the current song on a song clock. SongTime subtracts the start time and the
 * accumulated paused time from Time.time. PickSong resets scores, counters, existing notes and
 * music. It then reads the first note's time and colour from the song's note list and puts the
 * menu into its resuming state. Update spawns a note once the clock passes the pending time, then
 * fetches the next time and colour. The note list's out flag can stop spawning. Pause and Unpause
 * keep the clock and every live note's own delay in step. SongOver reports the hit ratio.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Spawner : MonoBehaviour {

	public GameObject note;

	public Transform container;

	public Transform[] spawnPositions;
	public Transform[] endPositions;
	public Transform[] afterEndPositions;
	public Transform[] buttons;

	public Sprite[] noteSprites;

	public static int notesHit;

	public Text[] percentageTexts;

	public static bool canAdvance = true;

	private int spawnedSoFar;

	private static float startTime;
	private float nextNoteTime;
	private int nextNoteColor;
	private static Songs.SongNotes songNotes;
	
	public static bool spawningNotes;

	void Start () {
		Restart ();
		SetPercentages ();
	}

	public void Restart ()
	{
		PickSong (Songs.currentSongNr);
	}

	private void ResetStats ()
	{
		Score.amount = 0;
		HitCounter.amount = 0;
		Performance.Reset ();
		Bonus.Reset ();
		notesHit = 0;
		spawnedSoFar = 0;
		EraseNotes ();
		// songNotes is static, and SetPercentages and SongOver depend on it. Restart on the note
		// list rewinds it before the first NextNoteTime call.
		songNotes = Songs.songs [Songs.currentSongNr].notes;
		songNotes.Restart ();
		GameMusic.SetMusicNr (Songs.currentSongNr);
		startTime = Time.time;
	}

	public void PickSong(int songIndex)
	{
		ResetStats ();
		nextNoteTime = songNotes.NextNoteTime (out nextNoteColor,out spawningNotes);
		Menu.state = Menu.States.resuming;
		// Cleared after ResetStats has set startTime, so SongTime starts at 0 for the new song.
		pauseDelay = 0f;
	}

	public static float SongTime()
	{
		// Example: a song started at 10 s and paused for 3 s in total gives SongTime 7 at
		// Time.time 20.
		return Time.time - startTime - pauseDelay;
	}

	private float pauseTime;
	public static float pauseDelay;
	private bool alreadyPaused = false;
	public void Pause()
	{
		// Without this guard a second Pause would overwrite pauseTime, and Unpause would add too
		// little paused time.
		if (alreadyPaused) { return; }
		alreadyPaused = true;
		AudioListener.pause = true;
		spawningNotes = false;

		pauseTime = Time.time;
	}

	public void Unpause()
	{
		alreadyPaused = false;
		AudioListener.pause = false;
		spawningNotes = true;
		pauseDelay += Time.time - pauseTime;
		foreach (Transform note in container) 
		{
			// Each note keeps its own pause delay, so notes already in flight resume where they
			// stopped.
			note.gameObject.GetComponent<Note>().pauseDelay += Time.time - pauseTime;
		}
	}

	void Update () 
	{
		// Spawns at most one note per frame, so two notes with the same time appear on consecutive
		// frames.
		if (spawningNotes && SongTime () >= nextNoteTime) 
		{
			Spawn (nextNoteColor);
			nextNoteTime = songNotes.NextNoteTime (out nextNoteColor, out spawningNotes);
		}

		if (Input.GetKeyDown (KeyCode.T)) 
		{
			Debug.Log(Time.time);
		}
	}

	public void EraseNotes()
	{
		foreach (Transform note in container) 
		{
			Destroy (note.gameObject);
		}
	}

	void Spawn (int pos)
	{
		GameObject newNote = Instantiate (note, spawnPositions[pos].position, Quaternion.identity) as GameObject;
		spawnedSoFar++;
		newNote.transform.parent = container;
		newNote.GetComponent<SpriteRenderer> ().sprite = noteSprites [pos];

		Note noteScript = newNote.GetComponent<Note> ();
		// The pos lane picks the matching entry of each position, button and sprite array, so all
		// arrays need at least pos + 1 entries.
		noteScript.start = spawnPositions [pos].position;
		noteScript.destination = endPositions [pos].position;
		noteScript.afterDestination = afterEndPositions [pos].position;
		noteScript.button = buttons [pos];
		noteScript.color = pos;

		// Only the note whose count reaches the song's total is marked as last.
		if (spawnedSoFar == songNotes.totalNotes) 
		{
			noteScript.isLast = true;
		}

		SetPercentages ();
	}

	private void SetPercentages()
	{
		// Example: 1 of 3 notes spawned gives 33.3, which CeilToInt rounds up to 34%.
		float percentage = (float) spawnedSoFar / songNotes.totalNotes * 100;
		int roundedPercentage = Mathf.CeilToInt (percentage);
		foreach (Text text in percentageTexts) 
		{
			text.text = roundedPercentage + "%";
		}
	}

	public static void SongOver()
	{
		Spawner.canAdvance = false;
		Spawner.spawningNotes = false;

		// Example: 15 hits out of 20 notes pass 0.75 to Menu.Win.
		Menu.Win((float) notesHit / songNotes.totalNotes);
	}

	public IEnumerator WaitAndAdvance ()
	{
		// Blocks advancing for half a second, then allows it again.
		canAdvance = false;
		yield return new WaitForSeconds (0.5f);
		canAdvance = true;
	}
}
