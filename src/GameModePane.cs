using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The modes of a chapter, a tile each. A locked mode can be bought for its unlock cost.
/// </summary>
public class GameModePane : Pane {
	public HorizontalScrollList scrollList;
	List<GameModeDisplay> displays = new List<GameModeDisplay>();
	GameModeData modeToUnlock;

	public override void Init() {
		scrollList.Init();
		base.Init();
	}

	public void Load(ChapterData chapter, bool refresh) {
		scrollList.Clear();
		displays.Clear();
		if (chapter == null) return;
		for (int i = 0; i < chapter.modes.Length; ++i) {
			GameModeDisplay display = GameModeDisplay.Create();
			display.name = "Mode" + (i + 1);
			scrollList.Add(display.transform);
			displays.Add(display);
			display.Load(this, chapter.modes[i], scrollList, refresh);
		}
	}

	public override void Refresh() {
		foreach (GameModeDisplay display in displays) {
			display.Refresh();
		}
	}

	public void GameModeClicked(GameModeData mode) {
		if (mode.isUnlocked) {
			MenuControl.instance.GameModePicked(mode);
		}
		else if (mode.costToUnlock.HasNoPrices()) {
			// Without a price the mode opens only by itself, at its level and completion.
		}
		else if (PlayerData.CanSpendResources(mode.costToUnlock)) {
			modeToUnlock = mode;
			PopupManager.CreateSpendConfirmPopup(mode.costToUnlock, ConfirmUnlock, null, "Unlock", "Do you want to unlock\n" + mode.GetDisplayName() + "?", "UNLOCK");
		}
		else {
			PopupManager.CreateInsufficientFundsPopup();
		}
	}

	void ConfirmUnlock() {
		if (PlayerData.TrySpendingResources(modeToUnlock.costToUnlock)) {
			modeToUnlock.Unlock();
			Refresh();
		}
	}

	public void ShowUnlockedPopup() {
		PopupManager.CreateInfoPopup("Unlocked", "A new game mode\nis unlocked!");
	}

	public void LevelupWindowHidden() {
		Refresh();
	}
}
