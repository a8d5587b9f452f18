/*
 * Every popup comes from one prefab through Create. Create destroys any popup still open before it
 * spawns the next, so the static field holds at most one. The public helpers fix the titles and
 * labels and decide which action each button gets; the back key runs the close action.
 */
using UnityEngine;
using System;

/// <summary>
/// Opens the menu's popups, one at a time. A null action means the button only closes the popup.
/// </summary>
public static class PopupManager {
	const string prefabPath = "Prefabs/Popup";
	static Popup popup;

	static void Create(string title, string message, string price, string confirmText, Action confirm, string cancelText, Action cancel, Action close) {
		if (popup) {
			UnityEngine.Object.Destroy(popup.gameObject);
		}
		popup = CreationHelper.Spawn<Popup>(prefabPath, new Vector3());
		popup.Set(title, message, price, confirmText, confirm, cancelText, cancel, close);
	}

	public static void CreateSpendConfirmPopup(Price price, Action confirm, Action cancel, string title, string message, string button) {
		// Cancel is passed as both the cancel and the close action, so the back key also cancels
		// the spend.
		Create(title, message, PriceText(price), button, confirm, "CANCEL", cancel, cancel);
	}

	public static void CreateInsufficientFundsPopup(string message = "You don't have enough funds") {
		CreateInfoPopup("Not enough funds", message);
	}

	public static void CreateInsufficientCarPopup(Action showRecommended, Action playAnyway, Action close) {
		Create("Car too weak", "This map needs a car\nof a higher level", "", "SHOW CAR", showRecommended, "PLAY ANYWAY", playAnyway, close);
	}

	public static void CreateInsufficientUpgradesPopup(Action upgrades, Action playAnyway, Action close) {
		Create("Upgrade your car", "This map needs a car\nwith more upgrades", "", "UPGRADES", upgrades, "PLAY ANYWAY", playAnyway, close);
	}

	public static void CreateInfoPopup(string title, string message) {
		// A null cancel text hides the cancel button in Popup.Set; null actions make OK and back
		// only close the popup.
		Create(title, message, "", "OK", null, null, null, null);
	}

	public static string PriceText(Price price) {
		// A VIP price wins: Price(50, 5) shows "5 VIP" and never mentions the gold.
		if (price.HasVipPrice()) return price.Vip + " VIP";
		return price.HasGoldPrice() ? price.Gold + " gold" : "Free";
	}

	public static string RewardText(Reward reward) {
		return reward.Gold + " gold, " + reward.Vip + " VIP, " + reward.Exp + " exp";
	}
}
