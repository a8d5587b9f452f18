/*
 * Shows a car's hit points over its maximum; SetTarget must come before Refresh.
 */
using UnityEngine;

public class HitpointDisplay : MonoBehaviour
{
	public TextMesh display;
	Car car;

	public void SetTarget(Car target)
	{
		car = target;
	}

	public void Refresh()
	{
		display.text = car.hitPoints + "/" + car.maxHitPoints;
	}
}
