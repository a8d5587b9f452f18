using UnityEngine;

/// <summary>
/// The Menu scene and the menu's prefabs: MenuControl at the root with its panes, windows and bars. Each button
/// sits under the object that handles its message.
/// </summary>
public static class MenuScene {
	public static void Register() {
		Host.RegisterScene("Menu", Build);
		Host.RegisterPrefab("Prefabs/ModeDisplay", ModeDisplay);
		Host.RegisterPrefab("Prefabs/CarDisplay", CarDisplay);
		Host.RegisterPrefab("Prefabs/MapDisplay", () => Tile(Builder.Make<MapDisplay>("MapDisplay", null)));
		Host.RegisterPrefab("Prefabs/MapRewardGroup", () => Builder.Make<ClassicMapRewardGroupDisplay>("MapRewardGroup", null).gameObject);
		Host.RegisterPrefab("Prefabs/MapRewardDisplay", () => Builder.Make<ClassicMapRewardDisplay>("MapRewardDisplay", null).gameObject);
		Host.RegisterPrefab("Prefabs/AchievementDisplay", () => Builder.Make<AchievementDisplay>("AchievementDisplay", null).gameObject);
		Host.RegisterPrefab("Prefabs/ModeCompletionLock", () => Builder.Make<CompletionLockOverlay>("ModeLock", null).gameObject);
		Host.RegisterPrefab("Prefabs/CarTimeLock", () => Builder.Make<TimeLockOverlay>("CarLock", null).gameObject);
		Host.RegisterPrefab("Prefabs/Popup", MakePopup);
	}

	static void Build() {
		MenuControl m = Builder.Make<MenuControl>("Menu", null);
		Pane[] panes = { m.mainPane, m.carDetailsPane, m.mapPane, m.gameModePane, m.chapterPane, m.resultsPane, m.mapRewardsPane, m.shopPane, m.optionsPane, m.achievPane };
		for (int i = 0; i < panes.Length; i++) {
			panes[i].type = (PaneType)i;
			panes[i].hasBottomBar = panes[i] != m.optionsPane;
		}
		Transform bar = Builder.Make<MenuDefaultTopBar>("TopBar", m.transform).transform;
		Builder.Btn(bar, "BackButton", "BackAction");
		Builder.Btn(bar, "TopOptionsButton", "OptionsAction");

		Transform main = m.mainPane.transform;
		Builder.Make<MainPlayUnderlayBlinker>("PlayUnderlay", Builder.Btn(main, "PlayButton", "ShowSinglePlayer").transform);
		Builder.Btn(main, "ShopButton", "ShowShop");
		Builder.Btn(main, "OptionsButton", "ShowOptions");
		Builder.Btn(main, "AchievementsButton", "AchievementsAction");
		Builder.Btn(main, "GalleryButton", "ShowGalleryWindow");

		ChapterPane chapters = m.chapterPane;
		chapters.chapterDisplays = new ChapterDisplay[DataManager.Instance.chapterDataManager.Count];
		for (int i = 0; i < chapters.chapterDisplays.Length; i++) {
			chapters.chapterDisplays[i] = Builder.Make<ChapterDisplay>("Chapter" + (i + 1), chapters.scrollList.content);
			Tile(chapters.chapterDisplays[i]);
		}
		Builder.Btn(chapters.transform, "ChapterBackButton", "BackAction");
		Builder.Btn(m.mapPane.transform, "RewardsButton", "ShowRewardsForCurrentGameMode");
		Builder.Btn(m.resultsPane.transform, "ContinueButton", "LeftResults");
		Builder.Btn(m.achievPane.claimGroup.transform, "ClaimButton", "ClaimAllRewards");

		ShopPane shop = m.shopPane;
		shop.offerLabels = new TextMesh[3];
		for (int i = 0; i < shop.offerLabels.Length; i++) {
			string n = (i + 1).ToString();
			shop.offerLabels[i] = Builder.Text(Builder.Btn(shop.transform, "Offer" + n, "Buy" + n + "Action").transform, "OfferLabel" + n);
		}
		foreach (string option in new[] { "Music", "Sound", "Mute", "Steering", "Camera", "Units" }) {
			Builder.Btn(m.optionsPane.transform, option + "Button", option + "Action");
		}
		Builder.Btn(m.playerInfoBar.transform, "BarShopButton", "ShopAction");

		Transform exit = m.exitWindow.transform;
		Builder.Text(exit, "ExitText").text = "Quit the game?";
		Builder.Btn(exit, "QuitButton", "QuitAction");
		Builder.Btn(exit, "StayButton", "CloseAction");
		exit.gameObject.SetActive(false);
		Transform gallery = m.galleryWindow.transform;
		Builder.Text(gallery, "GalleryText").text = "Gallery";
		Builder.Btn(gallery, "GalleryCloseButton", "CloseAction");
		gallery.gameObject.SetActive(false);
		Builder.Btn(m.levelUpWindow.transform, "LevelUpOkButton", "CloseAction");

		Sound.Decorate(m.musicController);
		CarDetailsScene.Decorate(m.carDetailsPane);
	}

	/// <summary>
	/// A tile that is itself the button.
	/// </summary>
	static GameObject Tile(Component tile) {
		tile.gameObject.AddComponent<Button>().message = "ClickedAction";
		return tile.gameObject;
	}

	static GameObject ModeDisplay() {
		GameModeDisplay d = Builder.Make<GameModeDisplay>("ModeDisplay", null);
		d.priceDisplay.transform.parent = d.priceGroup.transform;
		Builder.Make<ButtonShineAnimation>("Shine", d.transform);
		return Tile(d);
	}

	/// <summary>
	/// Filled by hand, so that the time lock comes from its own prefab as GarageCarDisplay.Load makes it.
	/// </summary>
	static GameObject CarDisplay() {
		GameObject go = new GameObject("CarDisplay");
		go.AddComponent<Button>().message = "PressedAction";
		GarageCarDisplay d = go.AddComponent<GarageCarDisplay>();
		d.carNameDisplay = Builder.Text(go.transform, "carNameDisplay");
		d.hitPointDisplay = Builder.Text(go.transform, "hitPointDisplay");
		d.picRenderer = Builder.Child(go.transform, "picRenderer").gameObject.AddComponent<SpriteRenderer>();
		d.statusRenderer = Builder.Child(go.transform, "statusRenderer").gameObject.AddComponent<SpriteRenderer>();
		d.repairRenderer = Builder.Btn(go.transform, "RepairButton", "RepairAction").gameObject.AddComponent<SpriteRenderer>();
		return go;
	}

	static GameObject MakePopup() {
		GameObject go = new GameObject("Popup");
		Popup p = go.AddComponent<Popup>();
		Button cancel = Builder.Btn(go.transform, "CancelButton", "CancelAction");
		p.cancelButton = cancel.gameObject;
		p.cancelLabel = Builder.Text(cancel.transform, "CancelLabel");
		p.confirmLabel = Builder.Text(Builder.Btn(go.transform, "ConfirmButton", "ConfirmAction").transform, "ConfirmLabel");
		Builder.Fill(p);
		return go;
	}
}
