/*
 * Init labels each offer from the parallel productIds and productVips arrays, subscribes to
 * StoreManager's purchase events and then hides the pane; WillDestroy unsubscribes. Each buy
 * button starts a store purchase by index, and the success handler maps the returned product id
 * back to its VIP amount.
 */
using UnityEngine;

/// <summary>
/// Sells VIP packs through the store. The pack's VIP is given only when the store reports the purchase paid.
/// </summary>
public class ShopPane : Pane {
	static readonly string[] productIds = { "vip_pack_small", "vip_pack_medium", "vip_pack_large" };
	static readonly int[] productVips = { 10, 60, 150 };
	public TextMesh[] offerLabels;
	public TextMesh statusDisplay;

	public override void Init() {
		for (int i = 0; i < productIds.Length; ++i) {
			// offerLabels needs at least three entries, one per product.
			offerLabels[i].text = productVips[i] + " VIP";
		}
		StoreManager.PurchaseSucceededEvent += PurchaseSucceeded;
		StoreManager.PurchaseFailedEvent += PurchaseFailed;
		base.Init();
	}

	public void WillDestroy() {
		StoreManager.PurchaseSucceededEvent -= PurchaseSucceeded;
		StoreManager.PurchaseFailedEvent -= PurchaseFailed;
	}

	protected override void WillShow() {
		base.WillShow();
		statusDisplay.text = "";
	}

	void Buy1Action() { Buy(0); }
	void Buy2Action() { Buy(1); }
	void Buy3Action() { Buy(2); }

	void Buy(int offer) {
		statusDisplay.text = "Connecting to store...";
		StoreManager.Purchase(productIds[offer]);
	}

	void PurchaseSucceeded(string productId) {
		// An unknown product id gives -1, so no VIP is added and no thanks is shown.
		int offer = System.Array.IndexOf(productIds, productId);
		if (offer >= 0) {
			PlayerData.AddReward(new Reward(0, productVips[offer], 0));
			statusDisplay.text = "Thank you! +" + productVips[offer] + " VIP";
		}
	}

	void PurchaseFailed(string productId) {
		statusDisplay.text = "Purchase failed";
	}
}
