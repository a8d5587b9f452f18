/// <summary>
/// Units for the speed readout; OptionsPane cycles from KPH to MPH.
/// </summary>
public enum SpeedDisplayUnits {
	KPH,
	MPH,
}
