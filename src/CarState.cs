/// <summary>
/// A car's state: locked or unlocked, ready, repairable or under repair.
/// </summary>
public enum CarState {
	Locked, Unlocked, Ready, Repairable, BeingRepaired
}
