using UnityEngine;

public class VibrationManager
{
	/// <summary>
	/// On Android the vibrator runs for the given time; elsewhere the platform's own short
	/// vibration is used.
	/// </summary>
	public static void Vibrate (long milliseconds)
	{
#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJavaClass player = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = player.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject vibrator = activity.Call<AndroidJavaObject> ("getSystemService", "vibrator");
		vibrator.Call ("vibrate", milliseconds);
#else
		Handheld.Vibrate ();
#endif
	}
}
