using System;
using UnityEngine;

// Built once, loaded from PlayerPrefs; it lives under PersistentAnchor, so it is built again only once that is gone.
public class DataManager : MonoBehaviour {
	static DataManager instance;
	public static TimeSpan clockOffset;
	public CarDataManager carDataManager;
	public ChapterDataManager chapterDataManager;
	public AchievementManager achievementManager;

	public static DateTime Now { get { return DateTime.UtcNow + clockOffset; } }

	public static DataManager Instance {
		get {
			if (!instance) {
				instance = new GameObject("DataManager").AddComponent<DataManager>();
				instance.transform.parent = PersistentAnchor.Get();
				instance.carDataManager = new CarDataManager();
				instance.chapterDataManager = new ChapterDataManager();
				instance.achievementManager = new AchievementManager(instance.carDataManager);
			}
			return instance;
		}
	}
}
