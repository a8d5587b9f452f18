/// <summary>
/// Acceleration time and top speed as upgradeable stats.
/// </summary>
public class DrivetrainData {
	public DataProperty accelTime, maxSpeed;
}
