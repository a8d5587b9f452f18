using UnityEngine;

/// <summary>
/// The brake and nitro buttons of the player's car: brake toggles braking, nitro fires a tank.
/// </summary>
public class ControlButtons : MonoBehaviour
{
	public void Toggle(bool enable)
	{
		gameObject.SetActive(enable);
	}

	void BrakeAction()
	{
		Drivetrain drivetrain = GameController.instance.player.GetComponent<Drivetrain>();
		drivetrain.brake = !drivetrain.brake;
	}

	void NitroAction()
	{
		GameController.instance.player.GetComponent<Nitro>().Fire();
	}
}
