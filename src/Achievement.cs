public class Achievement {
	public string displayName, description;
	public Reward reward;
	// 0 races won, 1 cars owned, 2 stats at top level
	public int kind;
	public int progress, target;
	public bool claimed;

	public Achievement(string displayName, string description, int kind, int target, Reward reward) {
		this.displayName = displayName;
		this.description = description;
		this.kind = kind;
		this.target = target;
		this.reward = reward;
	}

	public bool IsCompleted() {
		return progress >= target;
	}
}
