/*
 * Drives the car-details pane through text commands: Do splits a command such as "wait 1" or "tap
 * CarRepairButton" on spaces and hands the words to Program.Command, and the asserts search the
 * text it returns for button names and labels. The constructor calls Fresh.Menu() and then takes
 * the car list from DataManager.Instance. xUnit builds a new instance for each test, so each test
 * begins from that call.
 */
using UnityEngine;
using Xunit;

public class CarDetailsTests
{
	CarData[] cars;

	public CarDetailsTests() { Fresh.Menu(); cars = DataManager.Instance.carDataManager.cars; }

	static string Do(string command) { return Program.Command(command.Split(' ')); }

	/// <summary>
	/// Opens the details through the race flow by picking the first map of the first mode of the
	/// first chapter. The first test expects CarPlayButton on this path but not after a direct
	/// ShowCarDetails.
	/// </summary>
	static void Race() { MenuControl.instance.MapPicked(DataManager.Instance.chapterDataManager[0].modes[0].maps[0]); }

	[Fact]
	public void Owned_car_goes_repairable_repairing_ready_and_plays_only_in_the_race_flow()
	{
		// Four hit points out of ten makes the car repairable; after the repair the bar reads
		// 10/10.
		cars[0].RemainingPlayerHitpoints = 4;
		Race();
		string s = Do("wait 1");
		Assert.Contains("CarRepairButton", s);
		Assert.Contains("CarPlayButton", s);
		Assert.Contains("Repair for:", s);
		Assert.Contains("timeDisplay: 1:00", s);
		Assert.DoesNotContain("CarSkipButton", s);

		Do("tap CarRepairButton");
		s = Do("tap ConfirmButton");
		Assert.Contains("CarSkipButton", s);
		Assert.Contains("Skip repair:", s);
		// Only the start of the countdown is matched. A few frames have run since the one-minute
		// price was shown, so the exact seconds are left open.
		Assert.Contains("Repairing 0:5", s);
		Assert.DoesNotContain("CarPlayButton", s);
		Assert.DoesNotContain("CarRepairButton", s);

		s = Do("wait 60");
		Assert.Contains("CarPlayButton", s);
		Assert.Contains("barLabel: 10/10", s);
		Assert.DoesNotContain("Repairing", s);
		Assert.DoesNotContain("CarRepairButton", s);
		Assert.DoesNotContain("priceLabel", s);

		MenuControl.instance.ShowCarDetails(cars[0]);
		Assert.DoesNotContain("CarPlayButton", Do("wait 1"));
	}

	[Fact]
	public void Locked_car_unlocks_by_level_then_is_bought_as_a_new_car()
	{
		MenuControl.instance.ShowCarDetails(cars[2]);
		string s = Do("wait 1");
		Assert.Contains("CarUnlockButton", s);
		Assert.Contains("Unlock for:", s);
		Assert.Contains("Unlocks at level 3", s);
		Assert.DoesNotContain("CarBuyButton", s);

		// The second value gives the 100 vip that the buy draws on. The third, 400, is the
		// experience that DataTests shows reaching level 3, the level this car asks for.
		PlayerData.Load("0,100,400,0");
		MenuControl.instance.RefreshCurrentPane();
		s = Do("show");
		Assert.True(cars[2].IsUnlocked);
		Assert.Same(cars[2], DataManager.Instance.carDataManager.LastChosen);
		Assert.Contains("Buy for:", s);
		Assert.Contains("priceDisplay: 40", s);
		Assert.DoesNotContain("Unlocks at", s);
		Assert.DoesNotContain("CarUnlockButton", s);

		Do("tap CarBuyButton");
		s = Do("tap ConfirmButton");
		// The 40-vip price comes out of the 100 loaded above, leaving 60.
		Assert.Equal(60, PlayerData.Vip);
		Assert.DoesNotContain("NEW CAR!", s);
		Assert.DoesNotContain("CarNextArrow", s);
		Assert.Contains("CarUpgradesButton", s);
		// The banner is expected only after a few seconds, not on the confirming tap, and tapping
		// CarView clears it.
		Assert.Contains("NEW CAR!", Do("wait 4"));
		Assert.False(cars[2].isNew);
		Assert.DoesNotContain("NEW CAR!", Do("tap CarView"));
	}

	[Fact]
	public void Upgrade_group_charges_its_price_refuses_without_funds_and_stops_at_max()
	{
		cars[0].RemainingPlayerHitpoints = 4;
		cars[0].dtData.maxSpeed.level = 4;
		MenuControl.instance.ShowCarDetails(cars[0]);
		Do("wait 1");
		string s = Do("tap CarUpgradesButton");
		Assert.Contains("priceText: 50 gold", s);
		Assert.Contains("priceText: 250 gold", s);
		Assert.Contains("barLabel: 4/12", s);

		// The 40 gold loaded here is below the 50-gold hit points price, so the level stays 0.
		PlayerData.Load("40,0,0,0");
		s = Do("tap UpgradeHitPointsButton");
		Assert.Contains("Not enough funds", s);
		Assert.Equal(0, cars[0].hitPoints.level);

		PlayerData.Load("300,0,0,0");
		Do("tap ConfirmButton");
		s = Do("tap UpgradeHitPointsButton");
		// The 300 loaded less the 50-gold upgrade leaves 250, and the hit points go from 4 to 12.
		Assert.Equal(250, PlayerData.Gold);
		Assert.Equal(12, cars[0].RemainingPlayerHitpoints);
		Assert.Contains("Upgrading 0:", s);
		Assert.DoesNotContain("UpgradeHitPointsButton", s);
		// The lock counts on the engine's time, the upgrade on the device clock that each command moves with its frames.
		s = Do("tap UpgradeCloseButton");
		Assert.Contains("Upgrading " + CarDetailsLock.TimeString(cars[0].LongestUpgradeDelay), s);
		Do("tap CarUpgradesButton");

		s = Do("tap UpgradeMaxSpeedButton");
		// The 250-gold max speed upgrade spends what is left, 250 − 250 = 0.
		Assert.Equal(0, PlayerData.Gold);
		Assert.Contains("barLabel: Max", s);
		Assert.DoesNotContain("250 gold", s);
		Assert.DoesNotContain("UpgradeMaxSpeedButton", Do("wait 120"));
	}
}
