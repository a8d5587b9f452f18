/*
 * Shows one car's name, stats, colour and 3D model, and drives its repair, unlock, buy, respray
 * and upgrade actions. LoadCarDetails stores the car, and optionally whether it came from the
 * garage or the race flow, then calls Refresh. Refresh picks the button state, price and lock
 * display from ownership, unlock state and any running repair or upgrade timer. Each purchase goes
 * through a confirm popup whose callback spends resources and refreshes again. Showcase mode and
 * the upgrade window slide the side UI off screen; while either is open, or a showcase transition
 * runs, the pane refuses to hide and closes them instead.
 */
using UnityEngine;

public class CarDetailsPane : Pane {
	public CarDetailsUpgradeWindow upgradeWindow;
	CarData carData;
	public TextMesh carNameDisplay;
	public CarStatBar hitPointsBar, accelerationBar, maxSpeedBar, nitroSpeedBar, nitroAmountBar;
	public CarDetailsLock lockDisplay;
	
	/// <summary>
	/// Keeps its last value when the one-argument LoadCarDetails is used, as when cycling cars.
	/// </summary>
	CarDetailFlow currentFlow;
	
	public MenuCarShowcase carShowcase;
	
	public CarDetailsButtons buttons;
	
	public CarDetailsPrice priceDisplay;
	
	public GameObject leftPane, bottomBar, carPick;
	/// <summary>
	/// Resting x of the left pane, read once in Init; when off screen the pane is placed 8 units
	/// left of this.
	/// </summary>
	float initialLeftPanePosition;
	
	bool isInShowcaseMode;
	/// <summary>
	/// True for the 0.5 s a showcase toggle animates; blocks further toggles and hiding.
	/// </summary>
	bool isInTransition;
	
	public CarDetailsNewCarLabel newCarLabel;
	
	public GameObject sideArrows;

	public override void Init() {
		base.Init();
		newCarLabel.Init();
		initialLeftPanePosition = leftPane.transform.position.x;
	}
	
	public void LoadCarDetails(CarData data) {
		carData = data;
		this.Refresh();
	}

	public void LoadCarDetails(CarData data, CarDetailFlow flow) {
		carData = data;
		currentFlow = flow;
		this.Refresh();
	}

	public override void Refresh() {
		carData.Refresh(true);
		carNameDisplay.text = carData.displayName;

		// An open upgrade window is reloaded so it follows car changes made while it is open.
		if (upgradeWindow.IsActive()) {
			upgradeWindow.Show(carData);
		}
		carShowcase.ShowCar(carData.model);
		carShowcase.SetColor(carData.CurrentPlayerMenuColor);

		RefreshStatBars();

		// Drops any refresh scheduled by an earlier pass, so only one timer for the current car's
		// delay is pending.
		this.CancelInvoke(DelayFinished);

		bool isGarage = currentFlow == CarDetailFlow.Garage;
		
		if (carData.isOwned) {
			bool hasRepairDelay = carData.HasRepairDelay();
			bool hasUpgradeDelay = carData.HasUpgradeDelay();

			buttons.SetUpgradesAvailable(!carData.IsFullyUpgraded());

			// A newly owned car opens straight into showcase mode with its label and spin. It is
			// marked not new a second later, so later refreshes do not repeat this.
			if (carData.isNew) {
				ToggleShowcaseMode(true, true);
				newCarLabel.Toggle(true);
				newCarLabel.PlayDelayed(5f);
				carData.Invoke(carData.SetNotNew, 1f);

				sideArrows.SetActive(false);
			}
			else {
				newCarLabel.Toggle(false);
			}
			
			// While repairing, the skip price is offered, and Refresh runs again when the shorter
			// of the repair and upgrade delays ends.
			if (hasRepairDelay) {
				lockDisplay.ShowTimeLock(carData.RepairDelay, carData.LongestUpgradeDelay);
				buttons.SetForState(CarState.BeingRepaired, isGarage, carData.HasColors());
				priceDisplay.SetPrice("Skip repair:", carData.GetRepairSkipPrice());
				this.Invoke(DelayFinished, carData.GetShorterDelay());
			} else {
				if (carData.CanRepair()) {
					buttons.SetForState(CarState.Repairable, isGarage, carData.HasColors());
					priceDisplay.SetPriceAndTime("Repair for:", carData.GetRepairPrice(), carData.GetRepairTime());
				} else {
					priceDisplay.Hide();
					buttons.SetForState(CarState.Ready, isGarage, carData.HasColors());
				}
				
				if (hasUpgradeDelay) {
					lockDisplay.Hide();
					// Repair time is zero here, so only the upgrade lock is shown.
					lockDisplay.ShowTimeLock(0, carData.LongestUpgradeDelay);
					this.Invoke(DelayFinished, carData.GetShorterDelay());
				} else {
					lockDisplay.Hide();
				}
			}
			
		} else {
			buttons.SetUpgradesAvailable(false);
			
			// A locked car whose unlock level the player has reached is unlocked for free, made
			// the last chosen car and shown again by a recursive Refresh.
			if (!carData.IsUnlocked) {
				if (carData.CanAutoUnlock(PlayerData.Level)) {
					carData.Unlock();
					DataManager.Instance.carDataManager.LastChosen = carData;
					this.Refresh();
				} else {
					ToggleReady(false);
					buttons.SetForState(CarState.Locked, isGarage, carData.HasColors());
					priceDisplay.SetPrice("Unlock for:", carData.unlockCost);
					lockDisplay.ShowLevelLock(carData.unlockLevel, carData.unlockCost);
				}
			} else {
				ToggleReady(false);
				buttons.SetForState(CarState.Unlocked, isGarage, carData.HasColors());
				priceDisplay.SetPrice("Buy for:", carData.buyCost);
				lockDisplay.Hide();
			}
		}
	}
	
	void RefreshStatBars() {
		// The hit points bar also receives the remaining hit points.
		hitPointsBar.SetForActual(carData.GetStatData(CarStatType.HitPoints), carData.RemainingPlayerHitpoints);
		accelerationBar.SetForActual(carData.GetStatData(CarStatType.Acceleration));
		maxSpeedBar.SetForActual(carData.GetStatData(CarStatType.MaxSpeed));
		nitroSpeedBar.SetForActual(carData.GetStatData(CarStatType.NitroSpeed));
		nitroAmountBar.SetForActual(carData.GetStatData(CarStatType.NitroAmount));
	}

	void ToggleReady(bool ready) {
	}
	

	public void UpgradeWindowHidden () {
		MoveUIIn();
		sideArrows.SetActive(true);
		this.Refresh();
	}
	
	void DelayFinished() {
		this.Refresh();
	}
	
	
	
	// === REPAIR ACTIONS === //
	public void Repair() {
		// The spend confirmation opens only when something needs repair, no repair is running and
		// the price is affordable; otherwise nothing happens or the funds popup appears.
		if (carData.HasAnythingToRepair()) {
			if (!carData.HasRepairDelay()) {
				//alert
				if (PlayerData.CanSpendResources(carData.GetRepairPrice())) {
					PopupManager.CreateSpendConfirmPopup(carData.GetRepairPrice(), ConfirmRepair, null, "Repair", "Are you sure you want to repair?", "REPAIR");
				} else {
					PopupManager.CreateInsufficientFundsPopup();
				}
				//alert end
			} else {
				//already working on it
			}
		} else {
			//nothing to repair
		}
	}
	
	public void ConfirmRepair() {
		if (PlayerData.CanSpendResources(carData.GetRepairPrice())) {
			carData.StartRepair();
			this.Refresh();
		}
	}
	
	public void SkipRepair() {
		if (PlayerData.CanSpendResources(carData.GetRepairSkipPrice())) {
			PopupManager.CreateSpendConfirmPopup(carData.GetRepairSkipPrice(), ConfirmSkipRepair, null, "Repair", "Are you sure you want to skip?", "SKIP");
		} else {
			PopupManager.CreateInsufficientFundsPopup();
		}
	}
	
	public void ConfirmSkipRepair() {
		// TrySpendingResources both checks and charges, so the skip finishes only if payment
		// succeeded.
		if (PlayerData.TrySpendingResources(carData.GetRepairSkipPrice())) {
			carData.FinishRepair();
			this.Refresh();
		}
	}
	// === REPAIR ACTIONS END === //
	
	
	
	// === UNLOCK ACTIONS === //
	public void Unlock() {
		if (PlayerData.CanSpendResources(carData.unlockCost)) {
			PopupManager.CreateSpendConfirmPopup(carData.unlockCost, ConfirmUnlock, null, "Unlock", "Do you want to unlock\n" + carData.displayName + "?", "UNLOCK");
		} else {
			PopupManager.CreateInsufficientFundsPopup();
		}
	}
	
	public void ConfirmUnlock() {
		// The unlock cost pays for unlocking and owning the car in one step.
		if (PlayerData.TrySpendingResources(carData.unlockCost)) {
			carData.Unlock();
			carData.Buy();
			this.Refresh();
		}
	}
	// === UNLOCK ACTIONS END === //
	
	
	
	// === BUY ACTIONS === //
	public void Buy() {
		if (PlayerData.CanSpendResources(carData.buyCost)) {
			PopupManager.CreateSpendConfirmPopup(carData.buyCost, ConfirmBuy, null, "Buy", "Do you want to buy\n" + carData.displayName + "?", "BUY");
		} else {
			PopupManager.CreateInsufficientFundsPopup();
		}
	}
	
	public void ConfirmBuy() {
		if (PlayerData.TrySpendingResources(carData.buyCost)) {
			carData.Buy();
			this.Refresh();
		}
	}
	// === BUY ACTIONS END === //
	
	
	
	// === CYCLE POSSIBLE COLOUR === //
	public void CycleColor() {
		carData.CycleColorForward();
		carShowcase.SetColor(carData.CurrentPlayerMenuColor);
	}
	// === CYCLE POSSIBLE COLOUR END === //
	
	
	// === CHOOSE CAR === ///
	void ChooseCurrentCarAndContinue(bool force = false) {
		// Only owned cars not under repair can race; force makes MenuControl.CarPicked call GoRace
		// directly, skipping the recommended level and upgrade checks.
		if (carData.IsOwned && !carData.HasRepairDelay()) {
			MenuControl.instance.CarPicked(this.carData, force);
		} else {
			//alert
		}
	}
	// === CHOOSE CAR END === //
	
	public void CycleCarNextAction() {
		// With the upgrade window open, cycling visits only owned cars.
		if (upgradeWindow.IsActive()) {
			MenuControl.instance.ChooseNextOwnedCar();
		} else {
			MenuControl.instance.ChooseNextCar();
		}
	}
	
	public void CycleCarPrevAction() {
		if (upgradeWindow.IsActive()) {
			MenuControl.instance.ChoosePreviousOwnedCar();
		} else {
			MenuControl.instance.ChoosePreviousCar();
		}
	}
	
	void MoveUIIn() {
		//move
		if (carPick) {
			carPick.transform.SetLocalPositionY(1.5f);
			iTween.MoveTo(carPick, iTween.Hash("y", 0.85f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		}
		bottomBar.transform.SetLocalPositionY(-1.6f);
		iTween.MoveTo(bottomBar, iTween.Hash("y", -0.63f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		
		leftPane.transform.SetLocalPositionX(initialLeftPanePosition - 8f);
		iTween.MoveTo(leftPane, iTween.Hash("x", initialLeftPanePosition, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		
		sideArrows.SetActive(true);
	}
	
	void MoveUIOut() {
		// Running tweens are stopped first so an unfinished move-in cannot fight the move-out.
		if (carPick) {
			iTween.Stop(carPick);
			iTween.MoveTo(carPick, iTween.Hash("y", 1.5f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		}
		
		iTween.Stop(bottomBar);
		iTween.Stop(leftPane);
		
		iTween.MoveTo(bottomBar, iTween.Hash("y", -1.6f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		iTween.MoveTo(leftPane, iTween.Hash("x", initialLeftPanePosition - 8f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		
		sideArrows.SetActive(false);
	}
	
	public void ToggleShowcaseMode() {
		ToggleShowcaseMode(!isInShowcaseMode);
	}
	
	void ToggleShowcaseMode(bool enable, bool newCar = false) {
		// Ignored mid-transition or when already in the requested mode; for example, a second tap
		// within 0.5 s does nothing.
		if (!isInTransition && (enable != isInShowcaseMode)) {
			isInTransition = true;
			
			if (enable) {
				MoveUIOut();
				carShowcase.ToggleShowcaseMode(enable: true, time: 0.5f, newCarSpin: newCar);
				isInShowcaseMode = true;
			}
			else {
				MoveUIIn();
				carShowcase.ToggleShowcaseMode(enable: false, time: 0.5f, newCarSpin: newCar);
				isInShowcaseMode = false;
				
				if (newCarLabel.IsActive()) {
					newCarLabel.Toggle(false);
				}
			}
			
			// Clears isInTransition once the 0.5 s animation is over.
			this.Reinvoke(ShowcaseModeToggleFinished, 0.5f);
		}
	}
	
	void ShowcaseModeToggleFinished() {
		isInTransition = false;
	}

	protected override void WillShow() {
		if (upgradeWindow.IsActive ()) {
			upgradeWindow.Hide();
		}
		base.WillShow();
	}
	
	public override void Show () {
		WillShow();
		this.Invoke(ShowFinished, 0.5f);

		// For a new car, Refresh has already entered showcase mode, since MenuControl loads the
		// car before showing the pane, so the side UI stays off screen.
		if (!carData.isNew) {
			MoveUIIn();
		}

		carShowcase.Show();
		
	}
	
	public override void Hide () {
		WillHide();
		MoveUIOut();
		this.Invoke(HideFinished, 0.5f);
	}
	
	protected override void WillHide() {
		carShowcase.Hide();
		upgradeWindow.Hide();
		base.WillHide();
	}

	public override bool CanHide() {
		// MenuControl.GoBack pops this pane only when this holds. Otherwise it calls
		// PrepareToHide, which closes the upgrade window or leaves showcase mode, so a later back
		// press can leave.
		return !upgradeWindow.IsActive() && !isInShowcaseMode && !isInTransition;
	}
	
	public override void PrepareToHide() {
		if (upgradeWindow.IsActive()) {
			upgradeWindow.Hide();
		} else if (isInShowcaseMode) {
			ToggleShowcaseMode(false);
		}
	}

	public void ShowInsufficientCarPopup() {
		// Passes callbacks for showing the recommended car and for racing anyway.
		PopupManager.CreateInsufficientCarPopup(this.ShowRecommendedCar, this.PlayAnywayAction, null);
	}

	public void ShowRecommendedCar() {
		MenuControl.instance.ShowRecommendedCar();
	}

	public void ShowInsufficientUpgradesPopup() {
		PopupManager.CreateInsufficientUpgradesPopup(this.UpgradesAction, this.PlayAnywayAction, null);
	}

	void RepairAction() {
		if (this.carData.IsOwned) {
			this.Repair();
		}
	}

	void ResprayAction() {
		this.CycleColor();
	}

	void UpgradesAction() {
		if (this.carData.IsOwned) {
			// The upgrade window replaces the side UI; UpgradeWindowHidden slides that UI back and
			// refreshes.
			upgradeWindow.Show(this.carData);
			sideArrows.SetActive(false);
			this.MoveUIOut();
		}
	}

	void PlayAction() {
		if (this.carData.IsOwned) {
			this.ChooseCurrentCarAndContinue();
		}
	}

	void PlayAnywayAction() {
		if (this.carData.IsOwned) {
			this.ChooseCurrentCarAndContinue(true);
		}
	}
	
	void SkipAction() {
		this.SkipRepair();
	}
	
	void UnlockAction() {
		this.Unlock();
	}
	
	void BuyAction() {
		this.Buy();
	}
}
