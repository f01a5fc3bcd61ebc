/*
 * Button handlers: one moves to song selection, the other opens a Facebook share page for the
 * game's store listing.
 */
using UnityEngine;

public class FirstButtons : MonoBehaviour {

	private static readonly string FB_SHARE = "https://www.facebook.com/sharer/sharer.php?u=";
	private static readonly string SHARE_URL = "https://play.google.com/store/apps/details?id=com.example.rhythmgame";

	public void StartPlaying()
	{
		FirstMenu.GoToSelect ();
	}

	public void ShareGame()
	{
		// The store URL is appended unencoded after the sharer's query key.
		string url = FB_SHARE + SHARE_URL;

		Application.OpenURL (url);
	}
}
