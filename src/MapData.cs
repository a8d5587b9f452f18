/// <summary>
/// Holds one track of a mode. Its laps, length, entry fee, AI settings and goal all come from its
/// index within the mode and its overall index.
/// </summary>
public class MapData {
	public GameModeData parent;
	public string displayName;
	public int laps;
	public float length;
	public Price costToPlay;
	public MapAIData mapAIData;
	public Goal goal;
	int index;

	public MapData(GameModeData parent, int index, int overallIndex) {
		this.parent = parent;
		this.index = index;
		displayName = "Track " + (overallIndex + 1);
		laps = 2 + index;
		length = 400 + 100 * index;
		// The first twelve tracks are free; overall index 12 costs 60.
		costToPlay = new Price(overallIndex < 12 ? 0 : 5 * overallIndex, 0);
		// Integer math: overall index 5 gives recommended level 2 and opponent speed 35.
		mapAIData = new MapAIData { recommendedLevel = 1 + overallIndex * 9 / 23, recommendedUpgradeCount = overallIndex / 2, opponentCount = 3, opponentSpeed = 30 + overallIndex };
		goal = new Goal(overallIndex);
	}

	public int GetIndex() {
		return index;
	}

	public int TrophiesWon() {
		int n = 0;
		foreach (Goal.GoalStep step in goal.steps) if (step.completed) n++;
		return n;
	}
}
