/*
 * Runs the app's startup in two one-time stages and packs or unpacks the cloud save. Init loads
 * options and player data and then starts the ad, AdColony and store managers. LateInit creates
 * sound effects, the rating check and the notifications. The cloud save joins the player, chapter
 * and car save strings with '|'.
 */
using UnityEngine;
using System;

/// <summary>
/// Global.cs - should be called at very beginning of Application, inits options and other settings
/// </summary>
public static class Global
{
	const char saveSeparator = '|';
	static bool initialized;
	static bool lateInitialized;
	
	public static void Init()
	{
		if (!initialized)
		{
			EscapeButtonHandler.Init();
			Options.Load ();
			// Player data must be loaded before AdManager.Init, because AdsEnabled reads
			// PlayerData.IsPremium.
			PlayerData.Load();
			AdColonyManager.Init();
			AdManager.Init();
			StoreManager.Init();
			initialized = true;
		}
	}
	
	public static void LateInit()
	{
		if (!lateInitialized)
		{
			SFXManager.Create ();
			RatingManager.Init ();
			Notifications.Set ();
			lateInitialized = true;
		}
	}
	
	public static string GetCloudSave ()
	{
		// Produces "player|chapters|cars"; LoadCloudSave reads the parts back by position in this
		// same order.
		return PlayerData.GetSaveString () + saveSeparator
						+ DataManager.Instance.chapterDataManager.GetSaveString () + saveSeparator
						+ DataManager.Instance.carDataManager.GetSaveString ();
	}		
	
	public static void LoadCloudSave (string loadedString)
	{
		// A null or empty string leaves all current data unchanged.
		if (!String.IsNullOrEmpty (loadedString)) {
			string[] stringComponents = loadedString.Split (saveSeparator);
			PlayerData.Load (stringComponents [0]);
			DataManager.Instance.chapterDataManager.LoadFromString (stringComponents [1]);
			DataManager.Instance.carDataManager.LoadFromString (stringComponents [2]);
		}
	}
}
