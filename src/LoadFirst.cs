/*
 * Loads the scene named "First" as soon as this object wakes.
 */
using UnityEngine;

public class LoadFirst : MonoBehaviour
{
	private void Awake()
	{
		Application.LoadLevel("First");
	}
}
