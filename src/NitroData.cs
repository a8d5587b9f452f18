/// <summary>
/// Holds two DataProperty values for nitro: maxSpeed and tanks.
/// </summary>
public class NitroData {
	public DataProperty maxSpeed, tanks;
}
