using UnityEngine;

/// <summary>
/// Shows the buttons that a car state offers. Each child sends one of CarDetailsPane's ...Action
/// messages. Owned cars can be resprayed and upgraded; play is offered only in the race flow and
/// not while the car is being repaired.
/// </summary>
public class CarDetailsButtons : MonoBehaviour {
	public GameObject repairButton, skipButton, unlockButton, buyButton, resprayButton, upgradesButton, playButton;
	bool upgradesAvailable;

	public void SetUpgradesAvailable(bool available) {
		upgradesAvailable = available;
	}

	public void SetForState(CarState state, bool isGarage, bool hasColors) {
		bool owned = state == CarState.Ready || state == CarState.Repairable || state == CarState.BeingRepaired;
		repairButton.SetActive(state == CarState.Repairable);
		skipButton.SetActive(state == CarState.BeingRepaired);
		unlockButton.SetActive(state == CarState.Locked);
		buyButton.SetActive(state == CarState.Unlocked);
		resprayButton.SetActive(owned && hasColors);
		upgradesButton.SetActive(owned && upgradesAvailable);
		playButton.SetActive(owned && state != CarState.BeingRepaired && !isGarage);
	}
}
