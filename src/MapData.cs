public class MapData {
	public GameModeData parent;
	public string displayName;
	public int laps;
	public float length;
	public Price costToPlay;
	public MapAIData mapAIData;
	public Goal goal;
	int index;

	public MapData(GameModeData parent, int index, int g) {
		this.parent = parent;
		this.index = index;
		displayName = "Track " + (g + 1);
		laps = 2 + index;
		length = 400 + 100 * index;
		costToPlay = new Price(g < 12 ? 0 : 5 * g, 0);
		mapAIData = new MapAIData { recommendedLevel = 1 + g * 9 / 23, recommendedUpgradeCount = g / 2, opponentCount = 3, opponentSpeed = 30 + g };
		goal = new Goal(g);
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
