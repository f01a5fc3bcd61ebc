/*
 * Removes notes that reach this trigger unhit, counting each as a miss: combo reset and
 * performance drop.
 */
using UnityEngine;

public class DestroyNotes : MonoBehaviour
{
	public Transform buttonsBridge;

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Note")
		{
			other.GetComponent<Note>().Dissapear(true);
			HitCounter.amount = 0;
			Performance.Decrease();
		}
	}
}
