/*
 * Stores the progress of every mode in both chapters as one PlayerPrefs string, which is read when
 * the manager is built and written back after each load. The string holds the default chapter
 * index, then for each mode a flag field and, for each map, one digit per goal step. A string
 * without exactly one field per mode is replaced by defaults: no default chapter and only the
 * first mode unlocked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChapterDataManager {
	const string prefsKey = "Chapters";
	ChapterData[] chapters = { new ChapterData(0), new ChapterData(1) };
	List<GameModeData> modes = new List<GameModeData>();
	int defaultIndex;

	public ChapterDataManager() {
		foreach (ChapterData c in chapters) modes.AddRange(c.modes);
		LoadFromString(PlayerPrefs.GetString(prefsKey, ""));
	}

	public int Count { get { return chapters.Length; } }

	public ChapterData this[int i] { get { return chapters[i]; } }

	public bool HasDefaultChapter() {
		return defaultIndex >= 0;
	}

	public ChapterData Default {
		get { return HasDefaultChapter() ? chapters[defaultIndex] : null; }
		set {
			// A chapter that is not in the array, including null, gives -1, which clears the
			// default.
			defaultIndex = Array.IndexOf(chapters, value);
			Save();
		}
	}

	public string GetSaveString() {
		string s = defaultIndex.ToString();
		foreach (GameModeData m in modes) {
			// Flag digit: 1 means unlocked, 2 means new, and 3 means both.
			s += ";" + ((m.isUnlocked ? 1 : 0) + (m.isNew ? 2 : 0));
			foreach (MapData map in m.maps) {
				s += ",";
				foreach (Goal.GoalStep step in map.goal.steps) s += step.completed ? 1 : 0;
			}
		}
		return s;
	}

	public void LoadFromString(string save) {
		string[] v = save.Split(';');
		bool saved = v.Length == modes.Count + 1;
		defaultIndex = saved ? int.Parse(v[0]) : -1;
		for (int j = 0; j < modes.Count; j++) {
			GameModeData m = modes[j];
			// The fallback for mode 0 is "1,000,000,000": unlocked, with three maps and none of
			// their three steps done.
			string[] f = (saved ? v[j + 1] : (j == 0 ? "1" : "0") + ",000,000,000").Split(',');
			m.isUnlocked = (int.Parse(f[0]) & 1) > 0;
			m.isNew = (int.Parse(f[0]) & 2) > 0;
			for (int k = 0; k < m.maps.Length; k++) {
				for (int n = 0; n < m.maps[k].goal.steps.Length; n++) m.maps[k].goal.steps[n].completed = f[k + 1][n] == '1';
			}
		}
		Save();
	}

	public void Save() {
		PlayerPrefs.SetString(prefsKey, GetSaveString());
		PlayerPrefs.Save();
	}
}
