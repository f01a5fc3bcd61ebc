/*
 * Builds the song list by spacing one button per song below an anchor. The gap is the distance
 * from anchorRef down to diffRef. Awake also lowers the bottom margin marker so the range between
 * the top and bottom markers is at least songButtonHeight per song. Start then instantiates and
 * configures each button.
 */
using UnityEngine;

public class PopulateSongs : MonoBehaviour {


	///////// Public fields
	
	public GameObject button;

	public Transform anchorRef;
	public Transform diffRef;
	public Transform bottomMarginRef;
	public Transform topMarginRef;

	///////// Private fields

	private float start;
	private float distance;
	private int nrOfSongs;

	private float songButtonHeight = 3f;

	void Awake ()
	{
		start = anchorRef.position.y;
		distance = start - diffRef.position.y;

		nrOfSongs = Songs.nrOfSongs;

		Vector3 botPos = bottomMarginRef.position;
		// Example: with the top marker at y = 5 and 4 songs, maxBottom is −7. A bottom marker at
		// −4 is moved down to −7, and one already lower stays put.
		float maxBottom = topMarginRef.position.y - nrOfSongs * songButtonHeight;
		if (maxBottom < botPos.y) 
		{
			botPos.y = maxBottom;
		}
		bottomMarginRef.position = botPos;
	}

	void Start () 
	{
		for (int i = 0; i < nrOfSongs; i++) 
		{
			// Button i sits i gaps below the anchor, so the first song is at the top.
			float offset = -(i * distance);
			GameObject b = Instantiate (button, new Vector3 (0, start + offset, transform.position.z), Quaternion.identity) as GameObject;
			b.GetComponent<SongButton> ().SetAttributes (Songs.songs [i].author, Songs.songs [i].name, Songs.songs [i].stars, i,Songs.songs[i].purchased,Songs.songs[i].price);
			b.transform.parent = transform;
		}
	}
}
