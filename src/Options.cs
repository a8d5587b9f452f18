/*
 * Keeps the player's settings in static fields, loads and saves them through PlayerPrefs, and
 * raises events when they change. Mute is kept only in memory and is neither saved nor loaded.
 * Volume setters raise events but do not save, so callers must call Save. Steering, camera and
 * speed-unit setters save at once, but only when the value actually changes. Load clamps volumes
 * and switches Tilt steering to Buttons on devices that cannot tilt. Any exception during Load
 * resets every setting to its default.
 */
using UnityEngine;
using EventExtensions;

/// <summary>
/// Used for storing option variables: Mute, MusicVolume, SoundVolume; Handling of Load & Save
/// </summary>
public static class Options
{	
	private const string musicVolumePrefsKey		= "OptionsMusicVol";
	private const string soundVolumePrefsKey		= "OptionsSoundVol";
	private const string steeringMethodPrefsKey 	= "SteeringMethod";
	private const string cameraModePrefsKey			= "CameraMode";
	private const string speedUnitsPrefsKey			= "SpeedDisplayUnits";

	private const float   defaultMusicVolume		= 0.75f;
    private const float   defaultSoundVolume		= 0.75f;
    private const SteeringMethod defaultSteeringMethod		= SteeringMethod.Tilt;
    private const CameraFollowMode defaultCameraMode = CameraFollowMode.Normal;
	private const SpeedDisplayUnits defaultSpeedUnits = SpeedDisplayUnits.KPH;
	
	/// <summary>
	/// Not stored in PlayerPrefs, so every launch starts unmuted.
	/// </summary>
	static bool mute;
	static float musicVolume = defaultMusicVolume;
	static float soundVolume = defaultSoundVolume;
	static SteeringMethod steeringMethod = defaultSteeringMethod;
	static CameraFollowMode cameraMode = defaultCameraMode;
	static SpeedDisplayUnits speedUnits = defaultSpeedUnits;
	
	public static event EventDelegate SteeringMethodChangedEvent;
	public static event EventDelegate MusicVolumeChangedEvent;
	public static event EventDelegate SoundVolumeChangedEvent;
	public static event EventDelegate CameraModeChangedEvent;
	
	public static bool Mute
    {
    	// Raises both volume events even if the value is unchanged, so listeners read the volume
    	// again and get 0 while muted.
    	set
    	{
    		mute = value;
			MusicVolumeChangedEvent.Fire();
			SoundVolumeChangedEvent.Fire();
		}
		get
		{
			return mute;	
		}
    }
    
    public static float MusicVolume
    {
    	set
    	{
    		// The stored value changes even while muted; the getter hides it until unmute, which
    		// brings back the level set last.
    		if (musicVolume != value)
    		{
    			musicVolume = value;
    			MusicVolumeChangedEvent.Fire();
			}	
		}
		get
		{
			// Returns 0 while muted, but musicVolume keeps its value.
			return mute? 0 : musicVolume;	
		}
    }
    
    public static float SoundVolume
    {
    	set
    	{
    		if (soundVolume != value)
    		{
    			soundVolume = value;
    			SoundVolumeChangedEvent.Fire();
			}	
		}
		get
		{
			return mute? 0 : soundVolume;	
		}
    }
	
	public static SteeringMethod SteeringMethod
	{
		get{return steeringMethod;}
		set
		{
			if (steeringMethod != value)
			{
				steeringMethod = value;
    			SteeringMethodChangedEvent.Fire();
    			Save();
			}
		}
	}
	
	public static bool SteeringWithTilt	{
		get{return steeringMethod == SteeringMethod.Tilt;}
	}
	
	public static CameraFollowMode CameraMode
	{
		get{return cameraMode;}
		set
		{
			if (cameraMode != value)
			{
				cameraMode = value;
				CameraModeChangedEvent.Fire();
				Save();
			}
		}
	}
	
	public static SpeedDisplayUnits SpeedUnits
	{
		get{return speedUnits;}
		// No event is raised, so readers such as SpeedDisplay see the new unit only when they read
		// it again.
		set
		{
			if (speedUnits != value)
			{
				speedUnits = value;
				Save();
			}
		}
	}

	/// <summary>
	/// Used for saving variables
	/// </summary>
	public static void Save()
	{
		// Writes the stored volumes, not the muted 0 values, so muting never overwrites the saved
		// levels.
		PlayerPrefs.SetFloat(musicVolumePrefsKey, musicVolume);
		PlayerPrefs.SetFloat(soundVolumePrefsKey, soundVolume);
		PlayerPrefs.SetInt(steeringMethodPrefsKey, (int)steeringMethod);
		PlayerPrefs.SetInt(cameraModePrefsKey, (int)cameraMode);
		PlayerPrefs.SetInt(speedUnitsPrefsKey, (int)speedUnits);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Neither saves nor raises events; listeners keep their old values until something else fires.
	/// </summary>
	public static void Reset ()
	{	
		musicVolume = defaultMusicVolume;
        soundVolume = defaultSoundVolume;
        steeringMethod = defaultSteeringMethod;
        // The same Tilt-to-Buttons fallback as in Load, so a device that cannot tilt never
        // defaults to tilt.
        if (steeringMethod == SteeringMethod.Tilt && !Device.CanTilt())
        	steeringMethod = SteeringMethod.Buttons;
        cameraMode = defaultCameraMode;
        speedUnits = defaultSpeedUnits;
	}
	
	/// <summary>
	/// Used for loading variables
	/// </summary>
	public static void Load()
	{
		try {
			// The default is used when the key is missing, and the result is clamped to 0–1.
			musicVolume = Mathf.Clamp01(PlayerPrefs.GetFloat(musicVolumePrefsKey, defaultMusicVolume));
			soundVolume = Mathf.Clamp01(PlayerPrefs.GetFloat(soundVolumePrefsKey, defaultSoundVolume));
			// The stored int is cast straight to the enum.
			steeringMethod = (SteeringMethod)PlayerPrefs.GetInt(steeringMethodPrefsKey, (int)defaultSteeringMethod);
			if (steeringMethod == SteeringMethod.Tilt && !Device.CanTilt())
        		steeringMethod = SteeringMethod.Buttons;
			cameraMode = (CameraFollowMode)PlayerPrefs.GetInt(cameraModePrefsKey, (int)defaultCameraMode);
			speedUnits = (SpeedDisplayUnits)PlayerPrefs.GetInt(speedUnitsPrefsKey, (int)defaultSpeedUnits);
		}catch (System.Exception)
		{
			// Any failure while reading brings every setting back to its default.
			Reset ();
		}
	}
}//end Options class
