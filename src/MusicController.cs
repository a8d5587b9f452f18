/*
 * Plays the playlist's clips in order from a random start, scheduling each next track one second
 * after the current clip ends and wrapping at the end. If the loader is visible, playback waits
 * until it hides. Volume follows the music option. FadeOut enables Update, which scales the volume
 * down linearly over fadeTime, 2 s by default, and disables itself once the remaining time drops
 * below zero.
 */
using UnityEngine;
using System;

public class MusicController : MonoBehaviour {

	public AudioClip[] musicClips;
	public AudioSource source;

	float baseVolume;

	public int[] playlist;
	int currentPlaylistTrack;

	public float fadeTime = 2f;
	float currentFadeTime;

	void Start() {
		if (Loader.IsVisible) {
			Loader.LoaderWillHide += LoaderWillHide;
		} else {
			this.PlayRandom();
		}
		// Update runs only during a fade.
		enabled = false;

		this.baseVolume = source.volume;
		source.volume = baseVolume * Options.MusicVolume;
		Options.MusicVolumeChangedEvent += this.VolumeChanged;
	}

	void OnDestroy() {
		Loader.LoaderWillHide -= LoaderWillHide;
		Options.MusicVolumeChangedEvent -= this.VolumeChanged;
	}

	void VolumeChanged() {
		source.volume = baseVolume * Options.MusicVolume;
	}

	void LoaderWillHide() {
		Loader.LoaderWillHide -= LoaderWillHide;
		this.PlayRandom();
	}

	public void PlayRandom() {
		currentPlaylistTrack = UnityEngine.Random.Range(0, playlist.Length);

		PlayCurrent();
	}

	void PlayCurrent() {
		source.clip = musicClips[playlist[currentPlaylistTrack]];
		source.Play();
		this.Reinvoke(PlayNext, source.clip.length + 1f);
	}

	public void PlayNext() {
		++currentPlaylistTrack;

		if (currentPlaylistTrack >= playlist.Length) {
			currentPlaylistTrack = 0;
		}

		PlayCurrent();
	}

	public void FadeOut() {
		enabled = true;
		currentFadeTime = fadeTime;
	}

	void Update() {
		if (currentFadeTime < 0f) {
			currentFadeTime = 0f;
			enabled = false;
		}

		currentFadeTime -= Time.deltaTime;
		source.volume = baseVolume * Options.MusicVolume * (currentFadeTime/fadeTime);
	}
}
