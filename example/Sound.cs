using UnityEngine;

/// <summary>
/// The sound part of the start: the SFXManager prefab (its button and bonus sources with blank clips) and the
/// menu music's clips and playlist.
/// </summary>
public static class Sound {
	public static void Register() {
		Host.RegisterPrefab("Prefabs/SFXManager", () => {
			SFXManager sfx = Builder.Make<SFXManager>("SFXManager", null);
			sfx.buttonSound.volume = 0.8f;
			return sfx.gameObject;
		});
	}

	public static void Decorate(MusicController m) {
		m.musicClips = new AudioClip[3];
		for (int i = 0; i < m.musicClips.Length; i++) {
			m.musicClips[i] = new AudioClip();
			m.musicClips[i].length = 90f + 30f * i;
		}
		m.playlist = new int[] { 0, 2, 1 };
	}
}
