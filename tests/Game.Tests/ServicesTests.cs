/*
 * Tests the menu-side services one at a time from a fresh start: interstitial ads and their
 * retries, the rating prompt, weekly reminders, sound and music volumes, and iTween moves.
 * MoPubUniversal, RatingAndroid and NotificationsAndroid keep lists and counters of what the game
 * requested, and the tests read those.
 */
using System;
using System.Reflection;
using Common;
using UnityEngine;
using Xunit;

public class ServicesTests
{
	/// <summary>
	/// The ad unit names expected in the shown list for the entry and game spaces.
	/// </summary>
	const string entryAd = "YOUR_ENTRY_INTERSTITIAL_AD_UNIT_ID", gameAd = "YOUR_GAME_INTERSTITIAL_AD_UNIT_ID";

	/// <summary>
	/// Records a finished race as current and reloads the Menu, which treats that as a return from
	/// racing.
	/// </summary>
	static void ReturnFromRace()
	{
		DataManager d = DataManager.Instance;
		RaceData.current = new RaceData(d.chapterDataManager[0].modes[0].maps[0], new RacePlayerData("Player", d.carDataManager.LastChosen.GetCurrentParams()));
		RaceData.current.Finish(3, 60f, 0, 1);
		Application.LoadLevel("Menu");
		Host.Run(1f);
	}

	[Fact]
	public void EverySecondReturnFromARaceShowsAnInterstitialTheEntryOneFirst()
	{
		Fresh.Menu();
		// The first return shows the entry ad, the second none and the third the game ad.
		ReturnFromRace();
		Assert.Equal(new[] { entryAd }, MoPubUniversal.shown);
		ReturnFromRace();
		ReturnFromRace();
		Assert.Equal(new[] { entryAd, gameAd }, MoPubUniversal.shown);
	}

	[Fact]
	public void PremiumPlayersGetNoInterstitial()
	{
		Fresh.Start();
		PlayerData.Load("0,0,0,1");
		AdManager.Init();
		AdManager.CameBackFromGame();
		Assert.False(AdManager.IsAnyInterstitialReady());
		Assert.Empty(MoPubUniversal.shown);
	}

	[Fact]
	public void AFailedLoadIsRetriedAfter20SecondsOnlineAnd30Offline()
	{
		Fresh.Start();
		// The first load fails; with a network the retry lands between 19.9 and 20.1 seconds.
		MoPubUniversal.failNextRequest = true;
		AdManager.Init();
		Host.Run(19.9f);
		Assert.False(AdManager.IsInterstitialReady(AdManager.AdSpace.Game));
		Host.Run(0.2f);
		Assert.True(AdManager.IsInterstitialReady(AdManager.AdSpace.Game));

		// Offline, showing the ad spends it, and the failed reload waits 30 seconds instead.
		Application.internetReachability = NetworkReachability.NotReachable;
		MoPubUniversal.failNextRequest = true;
		AdManager.ShowInterstitial();
		Host.Run(29.9f);
		Assert.False(AdManager.IsAnyInterstitialReady());
		Host.Run(0.2f);
		Assert.True(AdManager.IsInterstitialReady(AdManager.AdSpace.Game));
	}

	[Fact]
	public void TheRatingPromptWaitsForItsLaunchesNeedsTheNetworkAndShowsOnceASession()
	{
		Fresh.Start();
		PlayerPrefs.SetInt("Rate", 1);
		RatingManager.Init();
		// The first Init counts one launch, which is too few, and the second meets the count. Even
		// then the prompt needs a network, and it shows only once per session.
		Assert.False(RatingManager.TryShowing());
		RatingManager.Init();
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(RatingManager.TryShowing());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True(RatingManager.TryShowing());
		Assert.False(RatingManager.TryShowing());
		Assert.Equal(1, RatingAndroid.asked);
		Assert.Equal("AND", RatingAndroid.shopType);

		// The market link field is private, so reflection sets it; Show skips the session check
		// and passes the link on.
		typeof(RatingManager).GetField("manualMarketLink", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "amzn://apps/game");
		RatingManager.Show();
		Assert.Equal("amzn://apps/game", RatingAndroid.link);
		Assert.Equal(2, RatingAndroid.asked);
	}

	[Fact]
	public void FourWeeklyRemindersAt17AtLeastFourHoursAwayReplaceEarlierOnes()
	{
		Fresh.Start();
		DateTime now = DateTime.Now;
		Notifications.Set();
		// Setting twice still leaves four entries with ids 0 to 3, so a second call replaces the
		// first set.
		Notifications.Set();
		DayOfWeek[] days = { DayOfWeek.Wednesday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };
		Assert.Equal(4, NotificationsAndroid.scheduled.Count);
		for (int i = 0; i < 4; i++) {
			NotificationsAndroid.Scheduled n = NotificationsAndroid.scheduled[i];
			Assert.Equal(i, n.id);
			// For example, on a Wednesday at 14:00 that day's 17:00 is 3 hours off, so it moves to
			// the next Wednesday, 171 hours ahead.
			Assert.Equal(days[i], n.date.DayOfWeek);
			Assert.Equal(new TimeSpan(17, 0, 0), n.date.TimeOfDay);
			// a date under four hours away (or past) must have moved a week on
			Assert.InRange((n.date - now).TotalHours, 4, 7 * 24 + 4.01);
			// 604800000 ms is 7 × 24 × 3600 × 1000, one week.
			Assert.Equal(604800000L, n.repeatMs);
		}
	}

	[Fact]
	public void SoundAndMusicVolumesFollowOptions()
	{
		Fresh.Start();
		SFXManager sfx = SFXManager.Instance;
		MusicController music = Builder.Make<MusicController>("Music", null);
		Sound.Decorate(music);
		// One frame lets the new objects start and hook the volume events before Options change.
		Host.Frame();
		Options.SoundVolume = 0.5f;
		Options.MusicVolume = 0.25f;
		// At sound volume 0.5 the button plays at 0.4 while the bonus sound matches 0.5; mute
		// silences both kinds.
		Assert.Equal(0.4f, sfx.buttonSound.volume, 4);
		Assert.Equal(0.5f, sfx.bonusSound.volume, 4);
		Assert.Equal(0.25f, music.source.volume, 4);
		Options.Mute = true;
		Assert.Equal(0f, sfx.buttonSound.volume);
		Assert.Equal(0f, music.source.volume);
	}

	/// <summary>
	/// Target of the tween's oncomplete message; counts how often it arrives.
	/// </summary>
	class Receiver : MonoBehaviour
	{
		public int calls;
		void Arrived() { calls++; }
	}

	[Fact]
	public void AMoveToReachesItsTargetAfterItsTimeThenCallsBackAndCanIgnoreTimeScale()
	{
		Fresh.Start();
		Receiver r = new GameObject("Receiver").AddComponent<Receiver>();
		GameObject paused = new GameObject("Paused"), real = new GameObject("Real");
		// With time stopped, only the tween that ignores timeScale moves.
		Time.timeScale = 0f;
		iTween.MoveTo(real, iTween.Hash("x", 4f, "time", 0.5f, "ignoretimescale", true, "oncompletetarget", r.gameObject, "oncomplete", "Arrived"));
		iTween.MoveTo(paused, iTween.Hash("x", 4f, "time", 0.5f));
		Host.Run(0.4f);
		// After 0.4 of 0.5 seconds a linear move would be at 3.2, and the range expects more. The
		// end lands exactly on 4 with one callback.
		Assert.InRange(real.transform.position.x, 3.5f, 3.99f);
		Assert.Equal(0, r.calls);
		Host.Run(0.15f);
		Assert.Equal(4f, real.transform.position.x);
		Assert.Equal(1, r.calls);
		Assert.Equal(0f, paused.transform.position.x);
	}
}
