/*
 * Keeps the player's gold, VIP, experience and premium flag as static state, stored in PlayerPrefs
 * as one comma-separated string. Each AddReward saves at once and fires ChangedEvent; Load must
 * run before reads give stored values.
 */
using System;
using UnityEngine;
using EventExtensions;

// Level n is reached at 100 * (n - 1)^2 experience.
public static class PlayerData {
	const string prefsKey = "Player";
	static int gold, vip, exp;
	static bool premium;

	public static event EventDelegate ChangedEvent;

	public static int Gold { get { return gold; } }
	public static int Vip { get { return vip; } }
	/// <summary>
	/// Example: 400 exp gives 1 + sqrt(4) = level 3, while 399 exp gives 1 + 1 = level 2.
	/// </summary>
	public static int Level { get { return 1 + (int)Math.Sqrt(exp / 100.0); } }

	public static bool IsPremium() {
		return premium;
	}

	public static bool CanSpendResources(Price price) {
		return gold >= price.Gold && vip >= price.Vip;
	}

	public static bool TrySpendingResources(Price price) {
		if (!CanSpendResources(price)) return false;
		AddReward(new Reward(-price.Gold, -price.Vip, 0));
		return true;
	}

	public static void AddReward(Reward reward) {
		gold += reward.Gold;
		vip += reward.Vip;
		exp += reward.Exp;
		Save();
		ChangedEvent.Fire();
	}

	public static void Load() {
		// A new player starts with 300 gold, 10 VIP, no exp and no premium.
		Load(PlayerPrefs.GetString(prefsKey, "300,10,0,0"));
	}

	public static void Load(string save) {
		string[] v = save.Split(',');
		gold = int.Parse(v[0]);
		vip = int.Parse(v[1]);
		exp = int.Parse(v[2]);
		premium = v[3] == "1";
		Save();
	}

	public static string GetSaveString() {
		return gold + "," + vip + "," + exp + "," + (premium ? 1 : 0);
	}

	static void Save() {
		PlayerPrefs.SetString(prefsKey, GetSaveString());
		PlayerPrefs.Save();
	}
}
