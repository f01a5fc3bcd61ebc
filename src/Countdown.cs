/*
 * Shows a countdown by spawning one child sprite per entry of numbers, one every RATE seconds, via
 * InvokeRepeating. When the last sprite is due, the repeat is cancelled, and after one more RATE
 * interval the game state is set to playing.
 */
using UnityEngine;
using System.Collections;

public class Countdown : MonoBehaviour {

	public Sprite[] numbers;

	public GameObject numberPrefab;

	private static readonly float RATE = 0.6f;

	int index;

	public void StartCountdown()
	{
		index = 0;
		InvokeRepeating ("SpawnNext",0.1f,RATE);
	}

	void SpawnNext ()
	{
		// Finished only cancels later calls, so this call still spawns the last sprite. With four
		// sprites, Finished runs on the fourth call.
		if (index == numbers.Length - 1) 
		{
			Finished ();
		}
		GameObject newNote = Instantiate (numberPrefab, transform.position, Quaternion.identity) as GameObject;
		newNote.transform.parent = transform;
		newNote.GetComponent<SpriteRenderer> ().sprite = numbers [index];
		index++;
	}

	void Finished ()
	{
		CancelInvoke ("SpawnNext");
		StartCoroutine (WaitAndResume ());
	}

	IEnumerator WaitAndResume ()
	{
		yield return new WaitForSeconds (RATE);
		Menu.state = Menu.States.playing;
	}
}
