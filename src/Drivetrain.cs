using UnityEngine;

/// <summary>
/// Stand-in driving: the speed runs up to maxSpeed in accelTime, to the nitro speed while a tank burns, and
/// down to a stop twice as fast while braking (ControlButtons' brake or the swipe control's).
/// </summary>
public class Drivetrain : MonoBehaviour
{
	public float accelTime, maxSpeed, speed;
	public bool brake;
	SwipeControl swipe;
	Nitro nitro;

	void Awake()
	{
		swipe = GetComponent<SwipeControl>();
		nitro = GetComponent<Nitro>();
	}

	/// <summary>
	/// Half of km/h (speed is in m/s); SpeedDisplay doubles it.
	/// </summary>
	public float GetDisplaySpeed()
	{
		return speed * 1.8f;
	}

	public void Drive(float dt)
	{
		if (swipe && swipe.nitro)
			nitro.Fire();
		float target = nitro.Burn(dt) ? nitro.speed : brake || swipe && swipe.brake ? 0 : maxSpeed;
		float step = maxSpeed / accelTime * dt;
		speed = speed < target ? Mathf.Min(target, speed + step) : Mathf.Max(target, speed - 2 * step);
	}
}
