/*
 * Shows one song entry and handles taps on it. SetAttributes always resets the button to locked,
 * then unlocks it when the song is purchased or free. A tap on a locked button tries
 * GhiulManager.Spend(price) and unlocks on success. A tap on an unlocked one records songNr and
 * loads the Game scene.
 */
using UnityEngine;

public class SongButton : MonoBehaviour {
	public static bool clickable = true;
	
	public Stars stars;
	public GameObject lockObj;
	public SpriteRenderer BGSprRen;
	
	int songNr;
	int price;
	public TextMesh authorText, nameText, priceText;
	
	public Sprite lockedBG, unlockedBG;
	bool locked;
	
	public void SetAttributes(string author, string name, int fullStars, int number, bool purchased, int price) {
		authorText.text = author;
		nameText.text = name;
		songNr = number;
		stars.Display(fullStars);
		this.price = price;
		priceText.text = price.ToString();
		purchased = purchased || price == 0;

		stars.gameObject.SetActive(false);
		lockObj.SetActive(true);
		BGSprRen.sprite = lockedBG;
		locked = true;
		if (purchased) {
			Unlock();
		}
	}
	
	void OnMouseUp() {
		if (!clickable) {
			return;
		}
		
		// Taps are ignored while clickable is false or Scroll.alreadyMoved is set.
		if (Scroll.alreadyMoved) {
			return;
		}
		
		if (locked && GhiulManager.Spend(price)) {
			Unlock();
		}
		else if (!locked) {
			Songs.currentSongNr = songNr;
			Application.LoadLevel("Game");
		}
	}
	
	void Unlock() {
		UIGhiulUpdate.UpdateAmount();
		// Unlock also runs from SetAttributes for owned or free songs, so free songs get purchased
		// set here as well.
		Songs.songs[songNr].purchased = true;
		locked = false;
		stars.gameObject.SetActive(true);
		lockObj.SetActive(false);
		BGSprRen.sprite = unlockedBG;	
	}
}
