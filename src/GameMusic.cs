/*
 * Plays the song at a given index of the assigned list from its start, through one shared audio
 * source.
 */
using UnityEngine;

public class GameMusic : MonoBehaviour
{
	public AudioClip[] songFiles;
	public static AudioSource source;

	private static GameMusic instance;

	private void Awake()
	{
		instance = this;
		source = GetComponent<AudioSource>();
	}

	public static void SetMusicNr(int nr)
	{
		source.clip = instance.songFiles[nr];
		source.Play();
        source.time = 0;

    }
}
