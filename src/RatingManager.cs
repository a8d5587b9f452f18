/*
 * Decides when to show the store rating prompt, using a launch countdown kept in PlayerPrefs. Each
 * launch lowers the count; once it is 0 or less, the prompt can show once per session if the
 * network is reachable.
 */
using UnityEngine;
using System;

public static class RatingManager
{
	const string prefsKey = "Rate";
	public static bool hasPlayedAGame;
	static bool hasLaunchedEnoughTimes;
	public static bool hasRatedThisSession;
	static string shopType = "AND";
	static string samsungProductID = string.Empty; // only for SAMSUNG store
	static string manualMarketLink = string.Empty; // set this if using Amazon or some other store
	
	public static void Init ()
	{
		InitPlugin ();

		int launches = PlayerPrefs.GetInt (prefsKey, 0);
		if (launches <= 0) {
			// Example: a stored 2 saves 1 and then 0 on the next two launches, and the third
			// launch becomes eligible. A fresh install reads 0 and is eligible at once.
			hasLaunchedEnoughTimes = true;
		} else {
			launches--;
		}
		PlayerPrefs.SetInt (prefsKey, launches);
	}
	
	public static bool TryShowing()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (hasLaunchedEnoughTimes && !hasRatedThisSession) {
				hasRatedThisSession = true;
				// Resets the count to 0, so the prompt stays eligible on later launches.
				PlayerPrefs.SetInt(prefsKey, 0);
				return Show();
			}
		}
		return false;
	}
	
	static void InitPlugin()
	{
	}

	public static bool Show()
	{
		// Uses the manual link if one is set; otherwise it uses the store type and product id.
		if (String.IsNullOrEmpty (manualMarketLink))
			return RatingAndroid.Show (shopType, samsungProductID);
		else
			return RatingAndroid.ShowWithManualLink (manualMarketLink);
	}
}
