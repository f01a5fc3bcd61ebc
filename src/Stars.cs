/*
 * Shows a rating by giving the first fullStars renderers the full sprite and the rest the empty
 * one. For example, 2 with five renderers fills indices 0 and 1.
 */
using UnityEngine;

public class Stars : MonoBehaviour {

	public Sprite emptyStar;
	public Sprite fullStar;

	public SpriteRenderer[] renderers;

	public void Display (int fullStars)
	{
		for (int i = 0; i < fullStars; i++) 
		{
			renderers [i].sprite = fullStar;
		}

		for (int i = fullStars; i < renderers.Length; i++) 
		{
			renderers [i].sprite = emptyStar;
		}
	}
}
