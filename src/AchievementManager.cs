using System;
using UnityEngine;

public class AchievementManager {
	const string prefsKey = "Achievements";
	CarDataManager carDatas;
	public Achievement[] achievements = {
		new Achievement("First Win", "Win a race", 0, 1, new Reward(0, 5, 50)),
		new Achievement("Champion", "Win 10 races", 0, 10, new Reward(0, 20, 200)),
		new Achievement("Collector", "Own 3 cars", 1, 3, new Reward(500, 0, 100)),
		new Achievement("Full Garage", "Own all 10 cars", 1, 10, new Reward(0, 50, 500)),
		new Achievement("Tuned", "Fully upgrade a stat", 2, 1, new Reward(300, 5, 100))
	};

	public AchievementManager(CarDataManager carDatas) {
		this.carDatas = carDatas;
		string[] v = PlayerPrefs.GetString(prefsKey, "").Split(';');
		for (int i = 0; i < Count && v.Length == Count; i++) {
			string[] f = v[i].Split(',');
			achievements[i].progress = int.Parse(f[0]);
			achievements[i].claimed = f[1] == "1";
		}
	}

	public int Count { get { return achievements.Length; } }

	public Reward GetTotalUnclaimedReward() {
		Reward total = new Reward(0, 0, 0);
		foreach (Achievement a in achievements) if (a.IsCompleted() && !a.claimed) total.Add(a.reward);
		return total;
	}

	public void MarkRewardsClaimed() {
		foreach (Achievement a in achievements) if (a.IsCompleted()) a.claimed = true;
		Save();
	}

	public void RaceFinished(int place) {
		foreach (Achievement a in achievements) if (a.kind == 0 && place == 0) a.progress++;
		Check();
	}

	public void Check() {
		int owned = 0, top = 0;
		foreach (CarData car in carDatas.cars) {
			if (!car.IsOwned) continue;
			owned++;
			for (int t = 0; t < 5; t++) if (car.GetStatData((CarStatType)t).IsMaxLevel()) top++;
		}
		foreach (Achievement a in achievements) {
			if (a.kind > 0) a.progress = a.kind == 1 ? owned : top;
			a.progress = Math.Min(a.progress, a.target);
		}
		Save();
	}

	void Save() {
		string s = "";
		foreach (Achievement a in achievements) s += (s == "" ? "" : ";") + a.progress + "," + (a.claimed ? 1 : 0);
		PlayerPrefs.SetString(prefsKey, s);
		PlayerPrefs.Save();
	}
}
