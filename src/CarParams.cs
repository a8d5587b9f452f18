// Speeds in m/s.
public class CarParams {
	public CarData car;
	public CarModel model;
	/// <summary>
	/// GameController starts the player at hitPoints out of maxHitPoints, and each opponent at
	/// maxHitPoints.
	/// </summary>
	public int hitPoints, maxHitPoints, nitroTanks;
	public float accelTime, maxSpeed, nitroSpeed;
}
