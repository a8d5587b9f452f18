/*
 * Plays the game end to end from the Menu scene. Each test starts fresh in the menu and drives it
 * with text commands through Program. It then checks the returned screen text together with the
 * game's statics, such as PlayerData, the car list and the recorded ads and reminders. Commands
 * within a test run in order against the same live scene, so each Do call continues where the
 * previous one left off.
 */
using System.IO;
using Common;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test a job, played through the example's scenes by taps and frames.</summary>
public class JobTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own reset statics and a
	/// Menu scene that has already run for one second.
	/// </summary>
	public JobTests() { Fresh.Menu(); }

	/// <summary>
	/// Returns the screen after the last command; with no commands it returns Program.Show, the
	/// current screen. Each command is split on spaces, so "send gameStatus CollectedGold 25"
	/// reaches Program.Command as four words.
	/// </summary>
	static string Do(params string[] commands)
	{
		string screen = Program.Show();
		foreach (var c in commands) screen = Program.Command(c.Split(' '));
		return screen;
	}

	/// <summary>
	/// Indexes the car list; the tests pair car 0 with the Car1 and Repair1 garage tiles.
	/// </summary>
	static CarData Car(int i) { return DataManager.Instance.carDataManager.cars[i]; }

	[Fact]
	public void StartUpShowsTheMainPaneAndInfoBarPlaysMusicAndSetsTheReminders()
	{
		var s = Do();
		Assert.Contains("PlayButton", s);
		// A fresh game starts with 300 gold, which the mode and map tests below spend from.
		Assert.Contains("goldDisplay: 300", s);
		Assert.True(Object.FindObjectOfType<MusicController>().source.isPlaying);
		Assert.Equal(4, NotificationsAndroid.scheduled.Count);
	}

	[Fact]
	public void PanesOpenAndTheBackKeyGoesBackThenAsksToQuit()
	{
		Assert.Contains("MusicButton", Do("tap OptionsButton"));
		var s = Do("back");
		Assert.DoesNotContain("MusicButton", s);
		Assert.DoesNotContain("QuitButton", s);
		// From the main pane a first back brings up the quit prompt and a second dismisses it, so
		// no QuitButton remains.
		Assert.DoesNotContain("QuitButton", Do("back", "back"));
		Do("back", "tap QuitButton");
		Assert.True(Host.quit);
	}

	[Fact]
	public void ALockedModeIsBoughtWithGold()
	{
		var s = Do("tap PlayButton", "tap Chapter1");
		Assert.Contains("Complete 25% / of the previous mode", s);
		// Mode2 is modes[1], and unlocking it takes 150 of the 300 starting gold.
		Do("tap Mode2", "tap ConfirmButton");
		Assert.True(DataManager.Instance.chapterDataManager[0].modes[1].isUnlocked);
		Assert.Equal(150, PlayerData.Gold);
		Assert.Contains("Trophies: 0/3", Do("tap Mode2"));
	}

	[Fact]
	public void AMapsFeeAndTheCarsLevelAreCheckedThenTheFeeIsChargedAsTheRaceLoads()
	{
		// Reward takes gold, VIP and exp in that order. This call empties the 300 gold and adds
		// 1600 exp, which raises a level-up window that the first tap dismisses.
		PlayerData.AddReward(new Reward(-300, 0, 1600));
		DataManager.Instance.carDataManager.LastChosen = Car(0);
		Do("tap LevelUpOkButton", "tap PlayButton", "tap Chapter2", "tap ConfirmButton", "tap Mode1");
		Assert.Contains("funds to play this map", Do("tap Map1"));
		PlayerData.AddReward(new Reward(1000, 0, 0));
		// With 1000 gold the map opens. The 940 below is 1000 less the map's 60 fee, charged once
		// the Race scene loads even though the car warning was cancelled.
		Do("tap ConfirmButton", "tap Map1");
		Assert.Contains("Car too weak", Do("tap CarPlayButton"));
		Do("tap CancelButton");
		Assert.Equal("Race", Application.loadedLevelName);
		Assert.Equal(940, PlayerData.Gold);
	}

	[Fact]
	public void AGarageTileRepairsItsCarAndOpensItOnceReady()
	{
		Car(0).RemainingPlayerHitpoints = 4;
		// A car at 4 of its 10 hitpoints starts repairing from its tile for 1 VIP, and its details
		// stay closed until 60 seconds pass.
		Assert.Contains("Repairing", Do("tap Repair1"));
		Assert.Equal(9, PlayerData.Vip);
		Assert.DoesNotContain("CarUpgradesButton", Do("tap Car1"));
		Assert.Contains("CarUpgradesButton", Do("wait 60", "tap Car1"));
		Assert.Equal(10, Car(0).RemainingPlayerHitpoints);
		// An upgrade locks the tile for the upgrade's time, not the (ended) repair's.
		Do("tap CarUpgradesButton", "tap UpgradeHitPointsButton", "tap UpgradeCloseButton");
		var s = Do("back");
		Assert.Contains("label: Upgrading", s);
		Assert.DoesNotContain("timeDisplay: 0:00", s);
	}

	[Fact]
	public void CarDetailsSkipARepairUnlockForVipResprayAndCycle()
	{
		Car(0).RemainingPlayerHitpoints = 4;
		// Repairing and then skipping the wait costs 2 VIP in total, from 10 to 8, and restores
		// all 10 hitpoints at once.
		Do("tap Car1", "tap CarRepairButton", "tap ConfirmButton", "tap CarSkipButton", "tap ConfirmButton");
		Assert.Equal(10, Car(0).RemainingPlayerHitpoints);
		Assert.Equal(8, PlayerData.Vip);
		Assert.Contains("Unlocks at level 2", Do("tap CarNextArrow"));
		PlayerData.AddReward(new Reward(0, 100, 0));
		// Adding 100 VIP gives 108; unlocking the second car leaves 78, so the unlock costs 30
		// VIP.
		Do("tap CarUnlockButton", "tap ConfirmButton", "tap CarView");
		Assert.True(Car(1).IsOwned);
		Assert.Equal(78, PlayerData.Vip);
		var color = Car(1).CurrentPlayerMenuColor;
		Do("tap CarResprayButton");
		Assert.NotEqual(color, Car(1).CurrentPlayerMenuColor);
		Assert.Contains("Unlocks at level 3", Do("tap CarNextArrow"));
	}

	[Fact]
	public void TheModeRewardsShowEachMapsGoalSteps()
	{
		var s = Do("tap PlayButton", "tap Chapter1", "tap Mode1", "tap RewardsButton");
		// Splitting on the label name gives one more part than there are labels, so 9 labels give
		// 10 parts and the count is 9.
		Assert.Equal(9, s.Split(new[] { "expRewardDisplay" }, 0).Length - 1);
	}

	[Fact]
	public void ClaimAllGivesTheAchievementRewardsOnce()
	{
		// Calling the achievement manager directly completes an achievement without playing a
		// race; claiming must pay VIP and leave nothing more to claim.
		DataManager.Instance.achievementManager.RaceFinished(0);
		Assert.Contains("ClaimButton", Do("tap AchievementsButton"));
		Assert.DoesNotContain("ClaimButton", Do("tap ClaimButton"));
		Assert.True(PlayerData.Vip > 10);
	}

	[Fact]
	public void OptionsAreSavedWhenThePaneCloses()
	{
		// The values reach PlayerPrefs only when back closes the pane. 0.75 is the music volume
		// before the toggle, as OptionsTests also shows.
		Do("tap OptionsButton", "tap UnitsButton", "tap MusicButton", "back");
		Assert.Equal((int)SpeedDisplayUnits.MPH, PlayerPrefs.GetInt("SpeedDisplayUnits"));
		Assert.NotEqual(0.75f, PlayerPrefs.GetFloat("OptionsMusicVol"));
	}

	[Fact]
	public void TheShopGivesNoVipForAnUnpaidPurchase()
	{
		// Purchases fail until the store is told to answer paid; a paid Offer1 adds 10 VIP to the
		// starting 10.
		Assert.Contains("Purchase failed", Do("tap ShopButton", "tap Offer1"));
		Assert.Equal(10, PlayerData.Vip);
		StoreManager.AnswerPaidForTests(true);
		Do("tap Offer1");
		Assert.Equal(20, PlayerData.Vip);
	}

	[Fact]
	public void ALevelUpOpensItsWindowAndUnlocksTheCarsOfThatLevel()
	{
		// A real prefs file lets the saved state outlive Fresh.Start, which resets every static
		// but does not touch the file.
		string prefs = Path.GetTempFileName();
		Host.UsePrefsFile(prefs);
		// 100 exp is enough for level 2, which unlocks the second car and makes it the chosen one.
		PlayerData.AddReward(new Reward(0, 0, 100));
		Assert.Contains("Level 2!", Do("show"));
		Assert.True(Car(1).IsUnlocked);
		Assert.Same(Car(1), DataManager.Instance.carDataManager.LastChosen);
		Assert.DoesNotContain("Level 2!", Do("tap LevelUpOkButton"));
		// Quitting writes the prefs: the next start does not show the window again.
		Do("quit");
		// This repeats Fresh.Menu with the same prefs file named between the reset and the scene
		// load, so the new start reads what quitting wrote.
		Fresh.Start();
		Host.UsePrefsFile(prefs);
		Application.LoadLevel("Menu");
		Host.Run(1f);
		Assert.DoesNotContain("Level 2!", Do("show"));
		File.Delete(prefs);
	}

	[Fact]
	public void AFinishedRaceComesBackToItsResultsAnAdAndThenTheMaps()
	{
		// The tutorial button starts the race, and 40 seconds is enough for it to finish. The
		// first Continue leaves the race overlay for the results.
		Do("tap PlayButton", "tap Chapter1", "tap Mode1", "tap Map1", "tap CarPlayButton", "tap TutorialButton", "wait 40");
		var s = Do("tap ContinueButton");
		Assert.Contains("1st place", s);
		Assert.Contains("Earned 120 gold, 1 VIP, 180 exp", s);
		// Exactly one interstitial is shown on the way back.
		Assert.Single(MoPubUniversal.shown);
		Assert.Contains("Trophies: 3/3", Do("tap ContinueButton"));
	}

	[Fact]
	public void ACheckpointsRaceIsWonInTimeWithTheMapsRecommendedCar()
	{
		DataManager.Instance.chapterDataManager[0].modes[2].isUnlocked = true;
		Car(2).Buy();
		// The still-chosen first car draws the warning. After ConfirmButton the race is won within
		// 30 seconds.
		Assert.Contains("Car too weak", Do("tap PlayButton", "tap Chapter1", "tap Mode3", "tap Map1", "tap CarPlayButton"));
		Assert.Contains("raceFinishedOverlay: 1st", Do("tap ConfirmButton", "tap CarPlayButton", "tap TutorialButton", "wait 30"));
		var s = Do("tap ContinueButton");
		Assert.Contains("1st place", s);
		// This is a prefix check. Timer formats time as 1:05.25, so "Time 0:2" means 20 to just
		// under 30 seconds.
		Assert.Contains("Time 0:2", s);
		Assert.Contains("Earned 840 gold, 3 VIP, 360 exp", s);
	}

	[Fact]
	public void TheHudFollowsTheCarWhoseSpeedTheSwipeAndButtonsChange()
	{
		// Three seconds after the tutorial the race is past its start, so the HUD reacts to
		// messages sent straight to game objects.
		Do("tap PlayButton", "tap Chapter1", "tap Mode1", "tap Map1", "tap CarPlayButton", "tap TutorialButton", "wait 3");
		Assert.Contains("wrongWayDisplay: WRONG WAY", Do("send gameStatus ShowWrongWay"));
		Assert.DoesNotContain("WRONG WAY", Do("send gameStatus HideWrongWay"));
		Assert.Contains("collectedGoldDisplay: 25", Do("send gameStatus CollectedGold 25"));
		// A nitro tap uses up the nitro, and one collision takes 1 of the 10 hitpoints.
		var s = Do("tap NitroButton", "send PlayerCar OnCollisionEnter");
		Assert.Contains("nitroDisplay: 0", s);
		Assert.Contains("hitpointDisplay: 9/10", s);
		Assert.Contains("lapDisplay: 1/2", s);
		var drivetrain = Object.FindObjectOfType<Drivetrain>();
		float speed = drivetrain.GetDisplaySpeed();
		var car = GameObject.Find("PlayerCar");
		// Pressing at y 100 and dragging to 400 is an upward drag of 300. That is past the brake
		// threshold SwipeControlTests places between 100 and 150, so a second later the speed has
		// dropped.
		Input.mousePosition = new Vector3(0, 100, 0);
		car.SendMessage("OnMouseDown");
		Input.mousePosition = new Vector3(0, 400, 0);
		car.SendMessage("OnMouseDrag");
		Host.Run(1f);
		Assert.True(drivetrain.GetDisplaySpeed() < speed);
		// Pausing stops game time at timeScale 0, and the menu button leaves the race for the Menu
		// scene.
		Assert.Contains("PAUSED", Do("tap PauseButton"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("PlayButton", Do("tap MenuButton"));
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
