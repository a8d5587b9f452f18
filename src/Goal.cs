/// <summary>
/// Builds three goal steps per map, for 3rd, 2nd and 1st place, with bronze, silver and gold
/// trophies; the rewards rise with the map and the step.
/// </summary>
public class Goal {
	public GoalStep[] steps = new GoalStep[3];

	public Goal(int mapIndex) {
		for (int s = 0; s < steps.Length; s++) {
			steps[s] = new GoalStep { place = 2 - s, trophy = (GoalTrophy)(s + 1), reward = new Reward(20 * (mapIndex + 1) * (s + 1), s / 2 * (1 + mapIndex / 3), 30 * (s + 1) + 10 * mapIndex) };
		}
	}

	public class GoalStep {
		public Reward reward;
		public bool completed;
		public GoalTrophy trophy;
		// 0-based
		public int place;
	}
}
