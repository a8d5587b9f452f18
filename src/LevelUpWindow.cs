using UnityEngine;

/// <summary>
/// Opens when the player's level has risen since it was last seen, also in a race. Closing it tells MenuControl.
/// </summary>
public class LevelUpWindow : Window {
	const string levelPrefsKey = "LevelSeen";
	public TextMesh levelDisplay;

	public void Init() {
		gameObject.SetActive(false);
		PlayerData.ChangedEvent += CheckLevel;
		CheckLevel();
	}

	void OnDestroy() {
		PlayerData.ChangedEvent -= CheckLevel;
	}

	void CheckLevel() {
		int level = PlayerData.Level;
		if (level > PlayerPrefs.GetInt(levelPrefsKey, level)) {
			levelDisplay.text = "Level " + level + "!";
			Show();
		}
		else {
			PlayerPrefs.SetInt(levelPrefsKey, level);
		}
	}

	/// <summary>
	/// The level counts as seen once the window is closed.
	/// </summary>
	public override void Hide() {
		PlayerPrefs.SetInt(levelPrefsKey, PlayerData.Level);
		base.Hide();
		MenuControl.instance.LevelupWindowHidden();
	}
}
