// Unlocks free once the mode before it is previousCompletionToUnlock % complete, or sooner for costToUnlock.
public class GameModeData {
	public GameMode mode;
	public ChapterData parent;
	public MapData[] maps = new MapData[3];
	public int previousCompletionToUnlock;
	public Price costToUnlock;
	public bool isUnlocked, isNew;
	GameModeData previous;

	public GameModeData(ChapterData parent, int overallIndex, GameModeData previous) {
		this.parent = parent;
		this.previous = previous;
		// Overall indexes 0 to 7 map straight onto the GameMode values.
		mode = (GameMode)overallIndex;
		// The modes of a chapter need 0, 25, 50 and 75 percent of the previous mode.
		previousCompletionToUnlock = 25 * (overallIndex % 4);
		// The first mode of each chapter has no price; overall index 5 costs 750.
		costToUnlock = new Price(overallIndex % 4 == 0 ? 0 : 150 * overallIndex, 0);
		for (int k = 0; k < maps.Length; k++) maps[k] = new MapData(this, k, overallIndex * maps.Length + k);
	}

	public string GetDisplayName() {
		return mode.ToString();
	}

	public int percentComplete {
		get {
			int n = 0;
			foreach (MapData m in maps) n += m.TrophiesWon();
			// Each map has three trophies, so 4 won out of 9 gives 44.
			return n * 100 / (maps.Length * 3);
		}
	}

	public bool CanUnlock() {
		return CanUnlock(PlayerData.Level);
	}

	public bool CanUnlock(int level) {
		// The mode must still be locked, the chapter's level must be reached, and the previous
		// mode must be complete enough; a chapter's first mode has no previous mode.
		return !isUnlocked && level >= parent.unlockLevel && (previous == null || previous.percentComplete >= previousCompletionToUnlock);
	}

	public void Unlock() {
		// The mode is also marked new, and progress is saved at once.
		isUnlocked = isNew = true;
		DataManager.Instance.chapterDataManager.Save();
	}

	public void SetNotNew() {
		isNew = false;
		DataManager.Instance.chapterDataManager.Save();
	}
}
