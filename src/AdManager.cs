/*
 * Shows full-screen interstitial ads from two ad spaces through MoPubUniversal, only while the
 * player is not premium. Init spawns the persistent instance, subscribes to the closed and failed
 * events, and requests the entry ad in advance. Each return from a game goes through
 * CameBackFromGame, which shows an ad on every second return or requests a game ad if none is
 * ready. After an ad closes, a game ad is requested again. After a failed load, a retry is
 * scheduled on the instance, so Init must run before any failure event arrives.
 */
using Common;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	const string entryInterstitialId = "YOUR_ENTRY_INTERSTITIAL_AD_UNIT_ID";
	const string gameInterstitialId = "YOUR_GAME_INTERSTITIAL_AD_UNIT_ID";

	public enum AdSpace
	{
		Entry,
		Game
	}

	/// <summary>
	/// Set only by Init; InterstitialReceiveFailed schedules its retry on this object.
	/// </summary>
	public static AdManager instance;
	
	public static void Init()
	{
		instance = CreationHelper.SpawnScriptInstance<AdManager>(PersistentAnchor.Get());
		// Runs whether or not ads are enabled, so rating callbacks reach this object even for
		// premium players.
		RatingAndroid.SetCallbackName(instance.gameObject.name);
		if (AdsEnabled)
		{
			MoPubUniversal.Init();
			MoPubUniversal.InterstitialClosedEvent += InterstitialClosed;
			MoPubUniversal.InterstitialReceiveFailedEvent += InterstitialReceiveFailed;

			// Only the entry space is requested at startup; the game space is requested later, on
			// demand.
			CacheInterstitial (AdSpace.Entry);
		}
	}

	/// <summary>
	/// Starts at 1, so the first return makes it 2 and shows an ad; 3 skips, 4 shows, and so on.
	/// </summary>
	public static int gameCount = 1;
	public static void CameBackFromGame()
	{
		gameCount++;
		if (gameCount % 2 == 0) {

			if (IsAnyInterstitialReady ()) {
				ShowAnyInterstitial ();
			} else {
				// Nothing is ready, so a game ad is requested so that the next even return may
				// have one.
				CacheInterstitial (AdSpace.Game);
			}
		}
	}

	public bool backFromRater = false;
	public void AppRated()
	{
	}
	
	public void ButtonPressed(string option)
	{
	}
	
	#region MoPubUniversal

	/// <summary>
	/// Any value other than Entry maps to the game unit.
	/// </summary>
	static string GetAdSpaceID(AdSpace adSpace) {
		return adSpace == AdSpace.Entry ? entryInterstitialId : gameInterstitialId;
	}

	public static void CacheInterstitial(AdSpace adSpace)
	{
		if (AdsEnabled) {
			MoPubUniversal.RequestInterstitial (GetAdSpaceID(adSpace));
		}
	}
	
	public static bool IsInterstitialReady(AdSpace adSpace)
	{
		return AdsEnabled && MoPubUniversal.IsInterstitialReady (GetAdSpaceID (adSpace));
	}
	
	public static bool IsAnyInterstitialReady()
	{
		return AdsEnabled && (MoPubUniversal.IsInterstitialReady (entryInterstitialId) || MoPubUniversal.IsInterstitialReady (gameInterstitialId));
	}
	
	/// <summary>
	/// Shows only the game unit and does not check whether it is ready.
	/// </summary>
	public static void ShowInterstitial()
	{
		if (AdsEnabled) {
			MoPubUniversal.ShowInterstitial (gameInterstitialId);
		}
	}
	
	public static void ShowAnyInterstitial()
	{
		// The entry unit takes priority over the game unit; if neither is ready, nothing is shown.
		if (AdsEnabled) {
			if (MoPubUniversal.IsInterstitialReady (entryInterstitialId)) {
				MoPubUniversal.ShowInterstitial (entryInterstitialId);
			} else if (MoPubUniversal.IsInterstitialReady (gameInterstitialId)) {
				MoPubUniversal.ShowInterstitial (gameInterstitialId);
			}
		}
	}
	
	/// <summary>
	/// Runs after either unit closes and always requeues the game unit.
	/// </summary>
	private static void InterstitialClosed()
	{
		CacheInterstitial (AdSpace.Game);
	}

	private static void InterstitialReceiveFailed()
	{
		if (AdsEnabled) {
			// The retry waits 20 when the device reports a connection and 30 otherwise, and it
			// always requests the game unit, even if the entry load failed.
			if (Device.IsConnected ()) {
				instance.Reinvoke (instance.RequestInterstitialAgain, 20);
			} else {
				instance.Reinvoke (instance.RequestInterstitialAgain, 30);
			}
		}
	}

	private void RequestInterstitialAgain()
	{
		CacheInterstitial (AdSpace.Game);
	}

	#endregion

	/// <summary>
	/// Read again on every call, so once PlayerData reports premium, every later ad request, check
	/// and show is skipped.
	/// </summary>
	public static bool AdsEnabled
	{
		get 
		{
			return !PlayerData.IsPremium();
		}
	}
}
