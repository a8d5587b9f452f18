/// <summary>
/// Holds the four game modes of one chapter, which opens at player level 1 + 4 × index; its
/// completion is the integer mean of its modes' percentages.
/// </summary>
public class ChapterData {
	public string displayName;
	public int unlockLevel;
	public GameModeData[] modes = new GameModeData[4];

	public ChapterData(int index) {
		displayName = "Chapter " + (index + 1);
		unlockLevel = 1 + 4 * index;
		// Chapter 1 builds overall modes 4 to 7, and each mode is chained to the one before it.
		for (int k = 0; k < modes.Length; k++) modes[k] = new GameModeData(this, index * modes.Length + k, k > 0 ? modes[k - 1] : null);
	}

	public bool isUnlocked { get { return PlayerData.Level >= unlockLevel; } }

	public int percentComplete {
		get {
			int p = 0;
			foreach (GameModeData m in modes) p += m.percentComplete;
			// Modes at 100, 50, 0 and 0 give 150 / 4 = 37, since the division is on integers.
			return p / modes.Length;
		}
	}

	public bool CanUnlockAnyModes(int level) {
		foreach (GameModeData m in modes) if (m.CanUnlock(level)) return true;
		return false;
	}
}
