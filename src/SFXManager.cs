/*
 * Plays the button and bonus sounds from a persistent prefab, scaled by the sound volume in
 * Options. Start records each source's prefab volume as its base, applies the current option, and
 * then follows SoundVolumeChangedEvent until the object is destroyed.
 */
using UnityEngine;

public class SFXManager : MonoBehaviour
{
	const string prefabPath = "Prefabs/SFXManager";
	static SFXManager instance;
	public AudioSource buttonSound;
	public float buttonVolume;
	public AudioSource bonusSound;
	public float bonusVolume;
	
	public static SFXManager Instance
	{
		get
		{
			// Created on first access if LateInit has not done it yet.
			if (instance == null)
				Create();
			return instance;
		}
	}

	public static void Create()
	{
		// Every call spawns a new object and replaces the reference.
		instance = CreationHelper.SpawnLocal<SFXManager>(prefabPath, PersistentAnchor.Get());

	}
	/// <summary>
	/// Used for initialization
	/// </summary>
	void Start()
	{
		// Records the prefab volumes as base levels, so repeated refreshes do not compound: a base
		// of 0.8 × option 0.75 gives 0.6, and muted gives 0.
		buttonVolume = buttonSound.volume;
		bonusVolume = bonusSound.volume;
		RefreshVolumes ();
		Options.SoundVolumeChangedEvent += RefreshVolumes;
	}

	void OnDestroy()
	{
		Options.SoundVolumeChangedEvent -= RefreshVolumes;
	}

	/// <summary>
	/// Is called from Button/Link script
	/// </summary>
	public void PlayButtonSound()
	{
		buttonSound.Play ();
	}

	public void PlayLevelSound()
	{
	}

	public void PlayBonusSound()
	{
		bonusSound.Play ();
	}

	void RefreshVolumes(){
		buttonSound.volume = buttonVolume * Options.SoundVolume;
		bonusSound.volume = bonusVolume * Options.SoundVolume;
	}
}
