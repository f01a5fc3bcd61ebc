using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game clean from "Load" and plays it through the example's commands, keeping what it
/// printed.
/// </summary>
public static class Player
{
	public static StringWriter printed;

	public static void Start()
	{
		PlayerPrefs.DeleteAll();
		printed = new StringWriter();
		Console.SetOut(printed);
		Scenes.Register();
		Engine.Load("Load");
		Engine.RunFor(0.1f);
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Run(line);
		}
		if (printed.ToString().Contains("Exception:"))
		{
			throw new Exception(printed.ToString());
		}
	}

	/// <summary>
	/// From the splash, taps the song at the given index and waits out the countdown.
	/// </summary>
	public static void PlaySong(int index)
	{
		Run("click Play", "wait 1", "touch 0 " + (2 - 3 * index), "release", "wait 2.6");
	}

	/// <summary>
	/// Runs frames, pressing a lane's key when one of its notes is within reach of its button.
	/// </summary>
	public static void HitNotes(float seconds, float reach = 0.05f)
	{
		for (int i = 0; i < seconds * 60; i++)
		{
			foreach (KeyCode key in new[] {KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.Alpha4})
			{
				Engine.SetKey(key, false);
			}
			foreach (Note note in Notes())
			{
				if (Vector2.Distance(note.transform.position, note.button.position) <= reach)
				{
					Engine.SetKey((KeyCode) note.color, true);
				}
			}
			Engine.RunFrame();
		}
	}

	public static Note[] Notes()
	{
		return GameObject.FindGameObjectsWithTag("Note").Select(o => o.GetComponent<Note>()).ToArray();
	}

	public static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static int Count(string text)
	{
		return printed.ToString().Split(text).Length - 1;
	}
}
