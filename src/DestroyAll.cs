/*
 * Destroys any folded-money object entering this trigger.
 */
using UnityEngine;

public class DestroyAll : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Folded Money")
		{
			Destroy(other.gameObject);
		}
	}
}
