/*
 * Wraps one AudioSource for effect clips. PlayClip swaps in the clip, unmutes and plays it;
 * StopPlaying only mutes.
 */
using UnityEngine;

public class OtherSounds : MonoBehaviour {
	AudioSource source;
	
	public AudioClip dedicatiiClip;
	public AudioClip faraNumarClip;
	public AudioClip bravoClip;
	
	void Awake() {
		source = GetComponent<AudioSource>();
	}
	
	void Start() {
		// prevent pausing when listener is paused
		source.ignoreListenerPause = true;
	}
	
	public void PlayClip(AudioClip clipToPlay, bool ignoreIfAlreadyPlaying = false) {
		if (ignoreIfAlreadyPlaying && source.isPlaying) {
			return;
		}

		source.mute = false;
		source.clip = clipToPlay;
		source.Play();
	}
	
	public void StopPlaying() {
		// Muting leaves the clip running, so isPlaying stays true and a PlayClip with
		// ignoreIfAlreadyPlaying still returns early.
		source.mute = true;
	}
}
