using UnityEngine;

/// <summary>
/// A racer on the straight stand-in track. Its id is its index in TrackController; the player is 0.
/// </summary>
public class Car : MonoBehaviour
{
	public int id;
	public float distance;
	public int hitPoints, maxHitPoints;
	/// <summary>
	/// Set once the car finished or is out of the race; -1 while racing.
	/// </summary>
	public int place = -1;
	Drivetrain drivetrain;

	public void Init(int newId, float accelTime, float maxSpeed, int hp, int maxHp)
	{
		id = newId;
		hitPoints = hp;
		maxHitPoints = maxHp;
		drivetrain = GetComponent<Drivetrain>();
		drivetrain.accelTime = accelTime;
		drivetrain.maxSpeed = maxSpeed;
	}

	public void Move(float dt)
	{
		drivetrain.Drive(dt);
		distance += drivetrain.speed * dt;
	}

	public void Stop(float newDistance)
	{
		distance = newDistance;
		drivetrain.speed = 0;
	}

	/// <summary>
	/// Sent by the engine on a crash; each one costs a hit point.
	/// </summary>
	void OnCollisionEnter()
	{
		hitPoints = Mathf.Max(hitPoints - 1, 0);
	}
}
