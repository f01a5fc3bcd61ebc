/*
 * Debug keyboard controls. On wake it activates the listed objects. Each frame, keys 1–4 press and
 * release the four buttons, R restarts, P pauses, Z resets song stats, Q and W raise or lower
 * performance, E adds bonus and L wipes saved preferences.
 */
using UnityEngine;

public class DevOps : MonoBehaviour
{
	public Button button1;
	public Button button2;
	public Button button3;
	public Button button4;
	public Spawner spawner;
	public Menu menu;

	public GameObject[] toActivate;

	private void Awake()
	{
		if(toActivate != null)
		{
			foreach(GameObject g in toActivate)
			{
				g.SetActive(true);
			}
		}
	}

	private void Update()
	{
		if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			button1.Press();
		}

		if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			button2.Press();
		}

		if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			button3.Press();
		}

		if(Input.GetKeyDown(KeyCode.Alpha4))
		{
			button4.Press();
		}

		if(Input.GetKeyUp(KeyCode.Alpha1))
		{
			button1.Unpress();
		}

		if(Input.GetKeyUp(KeyCode.Alpha2))
		{
			button2.Unpress();
		}

		if(Input.GetKeyUp(KeyCode.Alpha3))
		{
			button3.Unpress();
		}

		if(Input.GetKeyUp(KeyCode.Alpha4))
		{
			button4.Unpress();
		}

		if(Input.GetKeyDown(KeyCode.R))
		{
			spawner.Restart();
		}

		if(Input.GetKeyDown(KeyCode.P))
		{
			menu.Pause();
		}

		if(Input.GetKeyDown(KeyCode.Z))
		{
			Debug.Log("Reset stars");
			Songs.ResetStats();
		}

		if(Input.GetKeyDown(KeyCode.Q))
		{
			Performance.Increase();
		}

		if(Input.GetKeyDown(KeyCode.W))
		{
			Performance.Decrease();
		}

		if(Input.GetKeyDown(KeyCode.E))
		{
			Bonus.Increase();
		}

		if (Input.GetKeyDown (KeyCode.L))
		{
			// Deletes every saved key, including the ghiul count and the firstInit flag, so
			// FirstMenu redoes its first-launch setup.
			PlayerPrefs.DeleteAll ();
		}
	}
}
