/// <summary>
/// Holds one race's map, player and result; current is the race in play. Finish acts only once,
/// setting the result and a reward equal to the collected gold. A debug race, built from the first
/// map of the first mode of chapter 0, stops there. Otherwise each uncompleted goal step whose
/// place is reached (place &lt;= step.place) is marked done and its reward added; then progress and
/// car hitpoints are saved and the reward goes to the player.
/// </summary>
public class RaceData {
	public static RaceData current;
	public MapData map;
	public RacePlayerData player;
	public bool finished;
	public int place;
	public float time;
	public int collectedGold;
	public Reward reward;
	bool debug;

	public RaceData(MapData map, RacePlayerData player) {
		this.map = map;
		this.player = player;
	}

	public static bool IsCurrentFinished() {
		return current != null && current.finished;
	}

	public static bool IsDebug() {
		return current != null && current.debug;
	}

	public static RaceData CreateDebug() {
		DataManager data = DataManager.Instance;
		RaceData race = new RaceData(data.chapterDataManager[0].modes[0].maps[0], new RacePlayerData("Player", data.carDataManager.LastChosen.GetCurrentParams()));
		race.debug = true;
		return race;
	}

	// Records the result once; pays the goal steps not completed before.
	public void Finish(int place, float time, int collectedGold, int hitPointsLeft) {
		if (finished) return;
		finished = true;
		this.place = place;
		this.time = time;
		this.collectedGold = collectedGold;
		reward = new Reward(collectedGold, 0, 0);
		if (debug) return;
		foreach (Goal.GoalStep step in map.goal.steps) {
			if (!step.completed && place <= step.place) {
				step.completed = true;
				reward.Add(step.reward);
			}
		}
		DataManager data = DataManager.Instance;
		data.chapterDataManager.Save();
		player.carParams.car.RemainingPlayerHitpoints = hitPointsLeft;
		player.carParams.car.Save(true);
		data.achievementManager.RaceFinished(place);
		PlayerData.AddReward(reward);
	}
}
