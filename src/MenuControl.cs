/*
 * Runs the menu's pane navigation: a stack of panes whose top is the visible one, plus a
 * type-to-pane map built in Awake, where every pane is initialised. Showing a pane or going back
 * changes the stack first and hides the current pane; PaneHidden then shows the new top. Input
 * stays disabled from PaneWillHide until PaneShown. It also keeps the chosen car, chapter, game
 * mode and map as the player moves from chapter to mode, map, car details and race, and it checks
 * costs and the recommended car level and upgrades before starting a race.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuControl : MonoBehaviour, IEscapeBackable {
	public static MenuControl instance;
	/// <summary>
	/// Cleared while a pane is hiding and when a race starts; while false, the escape key and the
	/// refresh on resume are ignored.
	/// </summary>
	public static bool inputEnabled;
	Pane currentPane;
	public MainPane mainPane;
	public ChapterPane chapterPane;
	public GameModePane gameModePane;
	public MapPane mapPane;
	public CarDetailsPane carDetailsPane;
	public ResultsPane resultsPane;
	public MapRewardsPane mapRewardsPane;
	public ShopPane shopPane;
	public OptionsPane optionsPane;
	public AchievementsPane achievPane;
	public Dictionary<PaneType, Pane> panes;
	public PlayerInfoBar playerInfoBar;
	CarDataManager carDatas;
	ChapterDataManager chapterDatas;
	CarData chosenCar;
	ChapterData chosenChapter;
	GameModeData chosenGameMode;
	MapData chosenMap;
	public Window exitWindow;
	public Window galleryWindow;
	public MusicController musicController;
	public LevelUpWindow levelUpWindow;
	/// <summary>
	/// Set after the first insufficient car or upgrades popup; from then on TryGoRace races without
	/// asking again.
	/// </summary>
	bool insufficientCarOrUpgradesShown;

	
	/// <summary>
	/// Main is pushed first in Start; the top is the pane on screen, and GoBack never pops the last
	/// entry.
	/// </summary>
	Stack<Pane> paneStack = new Stack<Pane>();
	
	void Awake() {
		MenuControl.instance = this;

		Global.Init();

		MenuControl.inputEnabled = true;
		DataManager dataMgr = DataManager.Instance;
		carDatas = dataMgr.carDataManager;
		chapterDatas = dataMgr.chapterDataManager;
		
		panes = new Dictionary<PaneType, Pane>() {
			{PaneType.Main, this.mainPane},
			{PaneType.CarDetails, this.carDetailsPane},
			{PaneType.ChooseMap, this.mapPane},
			{PaneType.ChooseMode, this.gameModePane},
			{PaneType.ChooseChapter, this.chapterPane},
			{PaneType.Results, this.resultsPane},
			{PaneType.Rewards, this.mapRewardsPane},
			{PaneType.Shop, this.shopPane},
			{PaneType.Options, this.optionsPane},
			{PaneType.Achievements, this.achievPane}
		};
		
		
		// Every pane is initialised here, before Start builds the stack and shows the top.
		foreach (KeyValuePair<PaneType, Pane> kv in panes) {
			kv.Value.Init();
		}
		
		ChooseLastCar();
		ChooseLastChapter();
		
		Time.timeScale = 1f;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Start() {
		Global.LateInit();

		paneStack.Push(this.mainPane);
		playerInfoBar.Init();
		// Returning from a finished race rebuilds the stack as Main, ChooseMode, Results, so
		// leaving the results walks back through the mode list.
		if (RaceData.IsCurrentFinished() && !RaceData.IsDebug()) {
			StartFromRaceResults();
			RatingManager.TryShowing();
			AdManager.CameBackFromGame();
		}
		
		ShowTopPane();
		
		EscapeButtonHandler.Register(this);
		levelUpWindow.Init();
		PlayerData.ChangedEvent += PlayerDataChanged;
	}
	
	public void StartFromRaceResults() {
		chosenGameMode = RaceData.current.map.parent;

		paneStack.Push(this.gameModePane);
		gameModePane.Load(chosenChapter, true);

		paneStack.Push(this.resultsPane);
	}
	
	public void ShowPane(PaneType paneToShow, bool canBackToPrevious = true) {
		Pane curPane = paneStack.Peek();
		Pane nextPane = panes[paneToShow];

		//check for double attempts to show one same pane
		if (curPane != nextPane) {
			// Example: with [Main, ChooseChapter], ShowPane(ChooseMode, false) pops ChooseChapter
			// and pushes ChooseMode, giving [Main, ChooseMode], so back skips the chapter list.
			if (!canBackToPrevious) {
				//if new panel cannot go back, remove current
				//top (current) only from stack
				paneStack.Pop();
			}
			
			// Skips the push when the pane below the removed one is already the requested type.
			if (paneStack.Peek().type != paneToShow) {
				//pushes if top one differs
				paneStack.Push(nextPane);
			}

			//start hiding old pane if it's different from a new one
			ToggleBottomBar(nextPane.hasBottomBar);
			// Only the old pane is hidden here; the new top is shown once PaneHidden is reported.
			curPane.Hide();
		}
	}

	public void ToggleBottomBar(bool shouldShow) {
		if (shouldShow && !playerInfoBar.isShowing) {
			playerInfoBar.Show();
		}
		if (!shouldShow && playerInfoBar.isShowing) {
			playerInfoBar.Hide();
		}
	}
	
	public void GoBack() {
		//1st to 2nd is for back button actually, he is always there
		if (paneStack.Count > 1) {
			Pane curPane = paneStack.Peek();

			//give option for overriding, but sometimes e.g map transition animation we don't want to go back up the stack
			if (curPane.CanHide()) {
				paneStack.Pop();
				curPane.Hide();
			}
			else {
				curPane.PrepareToHide();
			}
		}
		else if (IsExitWindowVisible()) {
			HideExitWindow();
		}
		else {
			ShowExitWindow();
		}
	}

	public void GoBackTo(PaneType paneToBackTo) {
		//1st to 2nd is for back button actually, he is always there
		if (paneStack.Count > 1) {
			Pane curPane = paneStack.Peek();
			
			//give option for overriding, but sometimes e.g map transition animation we don't want to go back up the stack
			if (curPane.CanHide()) {
				paneStack.Pop();
				// Replaces the top rather than popping it; for example, [Main, ChooseMode,
				// Results] becomes [Main, ChooseMode, ChooseMap].
				paneStack.Push(panes[paneToBackTo]);
				curPane.Hide();
			}
			else {
				curPane.PrepareToHide();
			}
		}
		else if (IsExitWindowVisible()) {
			HideExitWindow();
		}
		else {
			ShowExitWindow();
		}
	}
	
	public void ShowTopPane() {
		Pane topPane = paneStack.Peek();
		topPane.Show();
		ToggleBottomBar(topPane.hasBottomBar);
	}
	
	public void RefreshCurrentPane() {
		if (paneStack.Count > 0) {
			paneStack.Peek().Refresh();
		}
	}
	
	public PaneType GetCurrentPaneType() {
		return paneStack.Peek().type;
	}
	
	public void PaneWillHide(Pane pane) {
		MenuControl.inputEnabled = false;
	}

	public void PaneHidden(Pane pane) {
		ShowTopPane();
	}
	
	public void PaneShown(Pane pane) {
		MenuControl.inputEnabled = true;
	}
	
	public void ShowSinglePlayer() {
		if (!IsExitWindowVisible()) {
			if (chosenChapter != null) {
				gameModePane.Load(chosenChapter, true);
				ShowPane(PaneType.ChooseMode);
			}
			else {
				ShowPane(PaneType.ChooseChapter);
			}
		}
	}
	
	public void ShowOptions() {
		ShowPane(PaneType.Options);
	}
	
	public void ShowShop() {
		ShowPane(PaneType.Shop);
	}
	
	void ChooseLastCar() {
		chosenCar = carDatas.LastChosen;
	}
	
	void ChooseLastChapter() {
		if (chapterDatas.HasDefaultChapter()) {
			chosenChapter = chapterDatas.Default;
		}
	}
	
	public void ChoosePreviousCar() {
		chosenCar = carDatas.ChoosePrevious();
		if (GetCurrentPaneType() == PaneType.CarDetails) {
			carDetailsPane.LoadCarDetails(chosenCar);
		}
	}
	
	public void ChoosePreviousOwnedCar() {
		chosenCar = carDatas.ChoosePreviousOwned();
		if (GetCurrentPaneType() == PaneType.CarDetails) {
			carDetailsPane.LoadCarDetails(chosenCar);
		}
	}
	
	public void ChooseNextCar() {
		chosenCar = carDatas.ChooseNext();
		if (GetCurrentPaneType() == PaneType.CarDetails) {
			carDetailsPane.LoadCarDetails(chosenCar);
		}
	}
	
	public void ChooseNextOwnedCar() {
		chosenCar = carDatas.ChooseNextOwned();
		if (GetCurrentPaneType() == PaneType.CarDetails) {
			carDetailsPane.LoadCarDetails(chosenCar);
		}
	}
	
	public void ShowCarDetails(CarData car) {
		chosenCar = car;
		carDetailsPane.LoadCarDetails(chosenCar, CarDetailFlow.Garage);
		ShowPane(PaneType.CarDetails);
	}
	
	public void ShowExitWindow() {
		exitWindow.Show();
	}
	
	public void HideExitWindow() {
		exitWindow.Hide();
	}
	
	public bool IsExitWindowVisible() {
		return exitWindow.IsActive();
	}
	
	public void ShowGalleryWindow() {
		galleryWindow.Show();
	}
	
	public void ChapterPicked(ChapterData chapterData) {
		this.chosenChapter = chapterData;
		chapterDatas.Default = chapterData;
		
		gameModePane.Load(chapterData, true);
		ShowPane(PaneType.ChooseMode, false);
	}
	
	public void GameModePicked(GameModeData gameModeData) {
		chosenGameMode = gameModeData;
		chosenGameMode.SetNotNew();
		
		mapPane.Load(gameModeData);
		ShowPane(PaneType.ChooseMap);
	}
	
	public void MapPicked(MapData map) {
		chosenMap = map;
		
		// Free maps, or maps the player can afford, go on to car details; the cost is charged only
		// in GoRace.
		if (chosenMap.costToPlay.HasNoPrices() || PlayerData.CanSpendResources(chosenMap.costToPlay)) {
			carDetailsPane.LoadCarDetails(chosenCar, CarDetailFlow.Race);
			ShowPane(PaneType.CarDetails);
		}
		else {
			PopupManager.CreateInsufficientFundsPopup("You don't have enough\nfunds to play this map");
		}
	}
	
	public void ShowRewardsForCurrentGameMode() {
		mapRewardsPane.Load(chosenGameMode);
		ShowPane(PaneType.Rewards);
	}
	
	public void CarPicked(CarData car, bool force = false) {
		chosenCar = car;
		carDatas.LastChosen = car;
		if (force) {
			GoRace();
		} else {
			TryGoRace();
		}
	}
	
	public void TryGoRace() {
		if (chosenMap.costToPlay.HasNoPrices() || PlayerData.CanSpendResources(chosenMap.costToPlay)) {
			bool enoughLevel = chosenCar.GetLevel() >= chosenMap.mapAIData.recommendedLevel;
			bool enoughUpgrades = chosenCar.GetRelevantUpgradeCount() >= chosenMap.mapAIData.recommendedUpgradeCount;
			
			// Level is checked before upgrades, so a car short on both gets the car popup. For
			// example, level 3 against a recommended 5 shows that popup, and the next attempt
			// races because the flag is now set.
			if (enoughLevel && enoughUpgrades || insufficientCarOrUpgradesShown) {
				GoRace();
			} else if (!enoughLevel) {
				carDetailsPane.ShowInsufficientCarPopup();
				insufficientCarOrUpgradesShown = true;
			} else if (!enoughUpgrades) {
				carDetailsPane.ShowInsufficientUpgradesPopup();
				insufficientCarOrUpgradesShown = true;
			}
		}
		else {
			PopupManager.CreateInsufficientFundsPopup("You don't have enough\nfunds to play this map");
		}
	}
	
	public void GoRace() {
		// The race is built from the chosen map and the car's current parameters, and loading
		// starts before the map cost is charged.
		RaceData.current = new RaceData(chosenMap, new RacePlayerData("Player", chosenCar.GetCurrentParams()));
		RaceLoader.LoadCurrentRace();

		musicController.FadeOut();

		if (!chosenMap.costToPlay.HasNoPrices()) {
			PlayerData.TrySpendingResources(chosenMap.costToPlay);
		}
		
		inputEnabled = false;
	}
	
	public void ShowRecommendedCar() {
		chosenCar = carDatas.GetCar(chosenMap.mapAIData.recommendedLevel);
		carDatas.LastChosen = chosenCar;
		carDetailsPane.LoadCarDetails(chosenCar, CarDetailFlow.Race);
	}
	
	public void LeftResults() {
		MapData map = RaceData.current.map;
		// If the chapter can unlock a mode at the player's level, back returns to the mode list.
		// Otherwise the map pane is reloaded at the played map's index, raised to at least 1 (0
		// becomes 1), and replaces the results pane.
		if (map.parent.parent.CanUnlockAnyModes(PlayerData.Level)) {
			instance.GoBack();
		} else {
			int index = map.GetIndex();
			index = Mathf.Max(index, 1);
			mapPane.Load(this.chosenGameMode, index);
			instance.GoBackTo(PaneType.ChooseMap);
		}
		AdColonyManager.CanShowPromo(true);
	}

	public void LevelupWindowHidden() {
		gameModePane.LevelupWindowHidden();
	}
	
	void PlayerDataChanged() {
		// Cars reached by a new level are unlocked, and the last chosen car is read back into
		// chosenCar.
		carDatas.UnlockCarsByLevel(PlayerData.Level);
		ChooseLastCar();
	}

	void QuitAction() {
		Application.Quit();
	}
	
	public void EscapeButtonAction () {
		if (inputEnabled) {
			this.GoBack();
		}
	}

	void OnApplicationPause(bool paused) {
		// On resume, the visible pane is refreshed so its shown state is recomputed.
		if (!paused && inputEnabled) {
			this.RefreshCurrentPane();
		}
	}

	void OnDestroy() {
		EscapeButtonHandler.Deregister(this);
		shopPane.WillDestroy();
		PlayerData.ChangedEvent -= PlayerDataChanged;
	}
}
