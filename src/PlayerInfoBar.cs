using UnityEngine;

/// <summary>
/// The bottom bar: gold, VIP and level, kept current through PlayerData.ChangedEvent, and a shop button that
/// works only while the shop is allowed.
/// </summary>
public class PlayerInfoBar : MonoBehaviour {
	public static PlayerInfoBar instance;
	public TextMesh goldDisplay;
	public TextMesh vipDisplay;
	public TextMesh levelDisplay;

	public bool IsShopAllowed { get; set; }

	public bool isShowing {
		get { return gameObject.activeSelf; }
	}

	public void Init() {
		instance = this;
		IsShopAllowed = true;
		PlayerData.ChangedEvent += Refresh;
		Refresh();
	}

	void OnDestroy() {
		PlayerData.ChangedEvent -= Refresh;
	}

	public void Show() {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

	void Refresh() {
		goldDisplay.text = PlayerData.Gold.ToString();
		vipDisplay.text = PlayerData.Vip.ToString();
		levelDisplay.text = "Level " + PlayerData.Level;
	}

	void ShopAction() {
		if (IsShopAllowed) {
			MenuControl.instance.ShowShop();
		}
	}
}
