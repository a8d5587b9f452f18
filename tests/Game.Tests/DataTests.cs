/*
 * Checks PlayerData, cars, races and cloud saves directly, without the menu. Each test starts from
 * Fresh.Start() and a PlayerData.Load() with no argument, which the first test shows holding 300
 * gold and 10 vip.
 */
using System;
using Xunit;

public class DataTests
{
	DataManager d;

	public DataTests() { Fresh.Start(); PlayerData.Load(); d = DataManager.Instance; }

	[Fact]
	public void SpendsOnlyTheWholePrice()
	{
		// Asks one vip more than is held, so nothing is spent and the gold stays 300.
		Assert.False(PlayerData.TrySpendingResources(new Price(300, 11)));
		Assert.Equal(300, PlayerData.Gold);
		Assert.True(PlayerData.TrySpendingResources(new Price(300, 10)));
		Assert.Equal(0, PlayerData.Gold + PlayerData.Vip);
	}

	[Fact]
	public void ExpRaisesLevelAndFires()
	{
		int fired = 0;
		PlayerData.ChangedEvent += () => fired++;
		// 399 experience reaches level 2, and one more (400) reaches level 3. Each of the two
		// rewards is expected to fire ChangedEvent once.
		PlayerData.AddReward(new Reward(0, 0, 399));
		Assert.Equal(2, PlayerData.Level);
		PlayerData.AddReward(new Reward(0, 0, 1));
		Assert.Equal(3, PlayerData.Level);
		Assert.Equal(2, fired);
	}

	[Fact]
	public void RepairEndsOnTheWallClock()
	{
		CarData car = d.carDataManager.cars[0];
		car.RemainingPlayerHitpoints = 4;
		int vip = PlayerData.Vip - car.GetRepairPrice().Vip;
		car.StartRepair();
		Assert.Equal(vip, PlayerData.Vip);
		car.Refresh(true);
		Assert.True(car.HasRepairDelay());
		// Moves the wall clock one second past the repair delay, so the next Refresh ends the
		// repair.
		DataManager.clockOffset = TimeSpan.FromSeconds(car.RepairDelay + 1);
		car.Refresh(true);
		Assert.False(car.HasRepairDelay());
		Assert.Equal(10, car.RemainingPlayerHitpoints);
	}

	[Fact]
	public void CloudSaveRoundTrip()
	{
		d.carDataManager.cars[2].Buy();
		d.chapterDataManager.Default = d.chapterDataManager[1];
		d.chapterDataManager[0].modes[0].maps[1].goal.steps[2].completed = true;
		PlayerData.AddReward(new Reward(5, 0, 0));
		string save = Global.GetCloudSave();
		Assert.Equal(3, save.Split('|').Length);
		// Resets before loading, so every assert must come from the save string. d is read again
		// so that it is the instance after the load.
		Fresh.Start();
		Global.LoadCloudSave(save);
		d = DataManager.Instance;
		Assert.True(d.carDataManager.cars[2].IsOwned);
		Assert.Same(d.chapterDataManager[1], d.chapterDataManager.Default);
		Assert.Equal(1, d.chapterDataManager[0].modes[0].maps[1].TrophiesWon());
		Assert.Equal(305, PlayerData.Gold);
	}

	[Fact]
	public void FinishRecordsOncePayingEachStepOnce()
	{
		MapData map = d.chapterDataManager[0].modes[0].maps[0];
		CarData car = d.carDataManager.LastChosen;
		var race = new RaceData(map, new RacePlayerData("P", car.GetCurrentParams()));
		race.Finish(1, 60, 7, 3);
		race.Finish(0, 50, 7, 3);
		// 307 is the 300 starting gold plus the 7 given to the first Finish. The second Finish and
		// the later race on the same map are expected to add nothing.
		int gold = 307 + map.goal.steps[0].reward.Gold + map.goal.steps[1].reward.Gold;
		Assert.Equal(1, race.place);
		Assert.Equal(gold, PlayerData.Gold);
		Assert.Equal(3, car.RemainingPlayerHitpoints);
		new RaceData(map, race.player).Finish(1, 60, 0, 3);
		Assert.Equal(gold, PlayerData.Gold);
	}
}
