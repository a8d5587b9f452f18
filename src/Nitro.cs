using UnityEngine;

/// <summary>
/// The car's nitro tanks; each fired tank burns for tankTime seconds.
/// </summary>
public class Nitro : MonoBehaviour
{
	public float tankTime = 2f;
	public int tanks;
	public float speed;
	float burnLeft;

	/// <summary>
	/// Starts the next tank unless one is burning.
	/// </summary>
	public void Fire()
	{
		if (burnLeft <= 0 && tanks > 0) {
			tanks--;
			burnLeft = tankTime;
		}
	}

	/// <summary>
	/// True while a tank burns during this dt.
	/// </summary>
	public bool Burn(float dt)
	{
		burnLeft -= dt;
		return burnLeft + dt > 0;
	}
}
