using UnityEngine;

/// <summary>
/// One stat of the upgrade window: the bar with the next level, the price and a running upgrade
/// delay. The upgrade button is offered below the max level when no upgrade is running. Hit points
/// pass the remaining value, which is kept for the one-argument Refresh.
/// </summary>
public class CarDetailsUpgradeGroup : MonoBehaviour {
	public CarDetailsUpgradeWindow window;
	public CarStatBar bar;
	public TextMesh nameText, priceText, delayText;
	public GameObject upgradeButton;
	DataProperty property;
	int remaining = -1;
	bool waiting;

	public void Set(DataProperty data, int remainingValue = -1) {
		property = data;
		nameText.text = data.displayName;
		Refresh(remainingValue);
	}

	public void Refresh() {
		Refresh(remaining);
	}

	public void Refresh(int remainingValue) {
		remaining = remainingValue;
		bool max = property.IsMaxLevel();
		waiting = property.HasUpgradeDelay();
		if (max) bar.SetForMax();
		else if (remaining < 0) bar.SetForUpgrade(property);
		else bar.SetForUpgrade(property, remaining);
		upgradeButton.SetActive(!max && !waiting);
		priceText.gameObject.SetActive(!max && !waiting);
		if (!max) priceText.text = PopupManager.PriceText(property.GetUpgradePrice());
		delayText.gameObject.SetActive(waiting);
		Update();
	}

	void Update() {
		if (!waiting) return;
		if (property.HasUpgradeDelay()) delayText.text = "Upgrading " + CarDetailsLock.TimeString(property.UpgradeDelay);
		else Refresh();
	}

	void UpgradeAction() {
		if (!PlayerData.TrySpendingResources(property.GetUpgradePrice())) {
			PopupManager.CreateInsufficientFundsPopup();
			return;
		}
		property.Upgrade();
		if (this == window.hitPointsGroup) window.HPUpgradeFinished();
		window.SaveCar();
		Refresh();
	}
}
