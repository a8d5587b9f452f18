using UnityEngine;

/// <summary>
/// Shows either the running repair and upgrade timers (a zero time is not shown) or the level lock.
/// </summary>
public class CarDetailsLock : MonoBehaviour {
	public TextMesh repairText, upgradeText, levelText;
	float repairEnd, upgradeEnd;

	public void ShowTimeLock(float repairTime, float upgradeTime) {
		Show(Time.time + repairTime, Time.time + upgradeTime, false);
	}

	public void ShowLevelLock(int level, Price cost) {
		levelText.text = "Unlocks at level " + level + (cost.HasNoPrices() ? "" : "\nor unlock it now");
		Show(0, 0, true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

	void Show(float repair, float upgrade, bool level) {
		repairEnd = repair;
		upgradeEnd = upgrade;
		levelText.gameObject.SetActive(level);
		gameObject.SetActive(true);
		Update();
	}

	void Update() {
		ShowTimer(repairText, "Repairing ", repairEnd);
		ShowTimer(upgradeText, "Upgrading ", upgradeEnd);
	}

	void ShowTimer(TextMesh text, string label, float end) {
		text.gameObject.SetActive(end > Time.time);
		text.text = label + TimeString(end - Time.time);
	}

	/// <summary>
	/// Minutes and seconds, rounded up: 61.2 gives "1:02".
	/// </summary>
	public static string TimeString(float seconds) {
		int s = Mathf.CeilToInt(seconds);
		return s / 60 + ":" + (s % 60).ToString("00");
	}
}
