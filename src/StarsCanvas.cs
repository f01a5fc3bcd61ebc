/*
 * Shows a rating on UI Images, giving the first fullStars images the full sprite and the rest the
 * empty one. For example, 3 with five images fills indices 0 to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsCanvas : MonoBehaviour {

	public Sprite emptyStar;
	public Sprite fullStar;

	public Image[] stars;

	public void Display (int fullStars)
	{
		for (int i = 0; i < fullStars; i++) 
		{
			stars [i].sprite = fullStar;
		}

		for (int i = fullStars; i < stars.Length; i++) 
		{
			stars [i].sprite = emptyStar;
		}
	}
}
