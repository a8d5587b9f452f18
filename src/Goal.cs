public class Goal {
	public GoalStep[] steps = new GoalStep[3];

	public Goal(int g) {
		for (int s = 0; s < steps.Length; s++) {
			steps[s] = new GoalStep { place = 2 - s, trophy = (GoalTrophy)(s + 1), reward = new Reward(20 * (g + 1) * (s + 1), s / 2 * (1 + g / 3), 30 * (s + 1) + 10 * g) };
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
