/*
 * Checks Options on its own, with statics reset but no scene loaded: values saved and loaded
 * through prefs, the steering fallback and the mute switch.
 */
using UnityEngine;
using Xunit;

public class OptionsTests
{
	public OptionsTests() { Fresh.Start(); }

	[Fact]
	public void SavedValuesLoadBackAndTiltFallsBackWhereTheDeviceCannotTilt()
	{
		Options.MusicVolume = 0.3f;
		Options.SpeedUnits = SpeedDisplayUnits.MPH;
		Options.Save();
		Options.MusicVolume = 0.9f;
		Options.Load();
		Assert.Equal(0.3f, Options.MusicVolume);
		Assert.Equal(SpeedDisplayUnits.MPH, Options.SpeedUnits);
		Assert.Equal(SteeringMethod.Tilt, Options.SteeringMethod);

		// Without an accelerometer, Load replaces the saved Tilt with Buttons.
		SystemInfo.supportsAccelerometer = false;
		Options.Load();
		Assert.Equal(SteeringMethod.Buttons, Options.SteeringMethod);
	}

	[Fact]
	public void MuteReadsZeroKeepsTheStoredVolumeAndFiresBothVolumeEvents()
	{
		int music = 0, sound = 0;
		Options.MusicVolumeChangedEvent += () => music++;
		Options.SoundVolumeChangedEvent += () => sound++;
		// Mute and unmute each fire both events once, hence 2 each; 0.75 is the untouched stored
		// volume.
		Options.Mute = true;
		Assert.Equal(0f, Options.MusicVolume);
		Assert.Equal(0f, Options.SoundVolume);
		Options.Mute = false;
		Assert.Equal(0.75f, Options.MusicVolume);
		Assert.Equal(2, music);
		Assert.Equal(2, sound);
	}
}
