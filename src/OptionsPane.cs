/*
 * Each action method steps one setting in the static Options and then calls Refresh, so the labels
 * always show the current values. WillShow refreshes as well, so opening the pane shows what is
 * stored. Options.Save runs in WillHide ahead of the base hide, so changes are kept as soon as the
 * pane starts to close.
 */
using UnityEngine;

/// <summary>
/// Shows and changes the Options: each button steps one option. The values are saved when the pane closes.
/// </summary>
public class OptionsPane : Pane {
	public TextMesh musicDisplay;
	public TextMesh soundDisplay;
	public TextMesh muteDisplay;
	public TextMesh steeringDisplay;
	public TextMesh cameraDisplay;
	public TextMesh unitsDisplay;

	public override void Refresh() {
		musicDisplay.text = "Music " + Mathf.RoundToInt(Options.MusicVolume * 100) + "%";
		soundDisplay.text = "Sound " + Mathf.RoundToInt(Options.SoundVolume * 100) + "%";
		muteDisplay.text = Options.Mute ? "Muted" : "Not muted";
		steeringDisplay.text = "Steering: " + Options.SteeringMethod;
		cameraDisplay.text = "Camera: " + Options.CameraMode;
		unitsDisplay.text = "Speed in " + Options.SpeedUnits;
	}

	protected override void WillShow() {
		base.WillShow();
		Refresh();
	}

	protected override void WillHide() {
		Options.Save();
		base.WillHide();
	}

	/// <summary>
	/// Volumes step by a quarter and wrap from full to silent.
	/// </summary>
	static float NextVolume(float volume) {
		// Example: 0.75 steps to 1 and 1 wraps to 0; Min holds an off-step value such as 0.9 at 1
		// instead of 1.15.
		return volume >= 1f ? 0f : Mathf.Min(1f, volume + 0.25f);
	}

	void MusicAction() {
		Options.MusicVolume = NextVolume(Options.MusicVolume);
		Refresh();
	}

	void SoundAction() {
		Options.SoundVolume = NextVolume(Options.SoundVolume);
		Refresh();
	}

	void MuteAction() {
		Options.Mute = !Options.Mute;
		Refresh();
	}

	void SteeringAction() {
		// Buttons is set whenever Options.SteeringWithTilt is true or Device.CanTilt() is false;
		// Tilt is set only otherwise.
		Options.SteeringMethod = Options.SteeringWithTilt || !Device.CanTilt() ? SteeringMethod.Buttons : SteeringMethod.Tilt;
		Refresh();
	}

	void CameraAction() {
		Options.CameraMode = (CameraFollowMode)Next((int)Options.CameraMode, typeof(CameraFollowMode));
		Refresh();
	}

	void UnitsAction() {
		Options.SpeedUnits = (SpeedDisplayUnits)Next((int)Options.SpeedUnits, typeof(SpeedDisplayUnits));
		Refresh();
	}

	static int Next(int value, System.Type enumType) {
		// Works only for enums numbered 0 to n-1 without gaps: MPH (1) gives 2 % 2 = 0, which is
		// KPH.
		return (value + 1) % System.Enum.GetValues(enumType).Length;
	}
}
