/*
 * Keeps the ghiul count in PlayerPrefs, so each read and write goes straight to saved preferences.
 * Spend deducts only when enough are held and reports whether it did. Increase plays a bravo clip,
 * whose sound object is looked up only in the Game scene. Ad rewards go through IncreaseFromAd,
 * which refreshes the on-screen count instead.
 */
using UnityEngine;

public class GhiulManager : MonoBehaviour
{
	private static readonly string key = "ghiuls";
	
    private static OtherSounds otherSounds;

    public static int amount
	{
		get
		{
			return PlayerPrefs.GetInt(key, 0);
		}
		private set
		{
			PlayerPrefs.SetInt(key, value);
		}
	}

	public static bool Spend(int toSpend)
	{
		if(amount >= toSpend)
		{
			amount -= toSpend;
			return true;
		}
		
		return false;
	}

	public static void Increase()
	{
		amount ++;
        otherSounds.PlayClip(otherSounds.bravoClip, false);
    }

    private void Awake()
    {
        if (Application.loadedLevelName == "Game")
        {
            otherSounds = GameObject.Find("Other Sounds").GetComponent<OtherSounds>();
        }
    }

    public void ShowVideo()
    {
        Ads.ShowVideo();
    }
    public static void IncreaseFromAd()
    {
        amount++;
        UIGhiulUpdate.UpdateAmount();
    }
}
