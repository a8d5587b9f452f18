/// <summary>
/// None, then the trophies in the order of the steps that win them.
/// </summary>
public enum GoalTrophy {
	None, Bronze, Silver, Gold
}
