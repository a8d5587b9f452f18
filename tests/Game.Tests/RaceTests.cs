/*
 * Drives single races straight in the Race scene, without the menu, on a shortened first map of a
 * chosen mode. The host runs for set seconds, and the tests check placing, laps, elimination,
 * checkpoint timing and the timer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	// A race on the first map of the mode: 100 m laps, two opponents at 10 m/s, the player at `speed`; played to "GO!".
	static TrackController Race(int mode, float speed, int laps, bool tutorialSeen = true)
	{
		Fresh.Start();
		if (tutorialSeen) PlayerPrefs.SetInt("TutorialShown", 1);
		var map = DataManager.Instance.chapterDataManager[0].modes[mode].maps[0];
		map.laps = laps;
		map.length = 100;
		map.mapAIData.opponentCount = 2;
		map.mapAIData.opponentSpeed = 10;
		var p = DataManager.Instance.carDataManager.LastChosen.GetCurrentParams();
		p.maxSpeed = speed;
		p.accelTime = 0.5f;
		RaceData.current = new RaceData(map, new RacePlayerData("P", p));
		Application.LoadLevel("Race");
		Host.Run(3.2f);
		return TrackController.instance;
	}

	/// <summary>
	/// Fails the test if no element of that name was found to tap.
	/// </summary>
	static void Tap(string name) { Assert.True(Program.Drag(name, 0, 0)); }

	static string Overlay() { return GameController.instance.ui.raceFinishedOverlay.display.text; }

	[Fact]
	public void Classic_places_by_distance_shows_laps_and_records_the_finish_once()
	{
		var t = Race(0, 20, 2);
		int gold = PlayerData.Gold;
		// The player runs at 20, car 1 at 10 and car 2 at 15 m/s. Six seconds give about 120, 60
		// and 90 metres, so the player is first and on lap 2 of the 100 m laps while the others
		// are on lap 1.
		t.cars[2].GetComponent<Drivetrain>().maxSpeed = 15;
		Host.Run(6);
		Assert.Equal(new[] { 0, 2, 1 }, t.cars.Select(c => t.GetRacerPosition(c.id)));
		Assert.Equal(new[] { 2, 1, 1 }, t.cars.Select(c => t.GetRacerDisplayLap(c.id)));
		// 20 m/s is 72 km/h: the smoothed reading comes within a unit of it.
		Assert.InRange(int.Parse(PlayerHUD.instance.speedDisplay.display.text), 71, 72);

		var pd = PlayerHUD.instance.positionDisplay;
		Assert.Equal("1st", pd.display.text);
		var scale = pd.transform.localScale;
		// Setting the place already shown leaves the scale alone, while a new place grows the
		// display.
		pd.Set(0);
		Assert.Equal(scale, pd.transform.localScale);
		pd.Set(2);
		Assert.Equal("3rd", pd.display.text);
		Assert.True(pd.transform.localScale.x > scale.x);

		// Five more seconds carry the player past 200 m. Later finishes must not change the
		// recorded place, time or gold.
		Host.Run(5);
		var race = RaceData.current;
		Assert.True(race.finished);
		Assert.Equal(0, race.place);
		Assert.Equal("1st", Overlay());
		Assert.True(PlayerData.Gold > gold);
		gold = PlayerData.Gold;
		float time = race.time;
		Host.Run(15);
		Assert.Equal(new[] { 0, 2, 1 }, t.cars.Select(c => c.place));
		Assert.Equal(2, t.GetRacerDisplayLap(0));
		Assert.Equal((0, time, gold), (race.place, race.time, PlayerData.Gold));
	}

	[Fact]
	public void Elimination_puts_the_last_racer_out_at_each_lap_end()
	{
		var t = Race(3, 20, 3);
		// Car 1 at 8 m/s is last when the leader ends lap 1 and goes out with place 2; -1 marks
		// racers still in.
		t.cars[1].GetComponent<Drivetrain>().maxSpeed = 8;
		Host.Run(6);
		Assert.Equal(new[] { -1, 2, -1 }, t.cars.Select(c => c.place));
		Host.Run(10);
		Assert.Equal(new[] { 0, 2, 1 }, t.cars.Select(c => c.place));
		Assert.Equal(0, RaceData.current.place);

		// At 5 m/s the player is last when the 10 m/s opponents reach 100 m at about 10 seconds.
		t = Race(3, 5, 3);
		Host.Run(11);
		Assert.Equal(2, RaceData.current.place);
		Assert.Equal("Eliminated", Overlay());
	}

	[Fact]
	public void Checkpoints_must_each_be_reached_in_time()
	{
		var t = Race(2, 20, 1);
		Host.Run(3);
		Assert.Equal(2, t.reached);
		Assert.True(t.timeLeft > 4);
		Assert.False(RaceData.current.finished);
		// Braking keeps the player from the next checkpoint until the time runs out, placing them
		// last.
		Tap("BrakeButton");
		Host.Run(6);
		Assert.Equal(2, RaceData.current.place);
		Assert.Equal("Time out", Overlay());
	}

	[Fact]
	public void Tutorial_comes_first_then_the_timer_runs_except_while_paused()
	{
		// Without the tutorial flag the timer waits at 0 until TutorialButton is tapped.
		Race(0, 20, 2, false);
		Host.Run(3);
		Assert.Equal(0, Timer.instance.time);
		Tap("TutorialButton");
		Host.Run(4);
		Assert.True(Timer.instance.time > 0);

		Tap("PauseButton");
		Assert.Equal(0, Time.timeScale);
		float time = Timer.instance.time;
		Host.Run(2);
		Assert.Equal(time, Timer.instance.time);
		Tap("ResumeButton");
		Host.Run(1);
		Assert.True(Timer.instance.time > time);

		// 65.25 seconds is 1 minute, 5 seconds and 25 hundredths.
		Timer.instance.time = 65.25f;
		Assert.Equal("1:05.25", Timer.instance.FormattedTime);
	}
}
