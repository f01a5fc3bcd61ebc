/*
 * Shows GhiulManager.amount in a UI Text. UpdateAmount needs Start to have assigned the text
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGhiulUpdate : MonoBehaviour {

	private static Text txt;

	void Start () 
	{
		txt = GetComponent<Text> ();
		UpdateAmount ();
	}
	
	public static void UpdateAmount ()
	{
		txt.text = GhiulManager.amount.ToString ();
	}
}
