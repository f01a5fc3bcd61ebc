/*
 * Stores the note start scale, read from a scene reference object, and an end scale of one as
 * shared statics.
 */
using UnityEngine;

public class Constants : MonoBehaviour
{
	public static Vector3 noteStartSize;
	public static Vector3 noteEndSize;

	private void Awake()
	{
		noteStartSize = GameObject.Find("Start Size Reference").transform.localScale;
		noteEndSize = Vector3.one;
	}
}
