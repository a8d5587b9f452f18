/// <summary>
/// Steering choices; OptionsPane picks Tilt only where the device can tilt.
/// </summary>
public enum SteeringMethod {
	Tilt,
	Buttons,
}
