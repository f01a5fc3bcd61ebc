/*
 * Starts the flight of any folded-money object entering this trigger.
 */
using UnityEngine;

public class Barrier : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Folded Money")
		{
			other.GetComponent<CurrentFolded>().StartFlying();
		}
	}
}
