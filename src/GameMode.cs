/// <summary>
/// Eight modes; GameModeData casts its overall index to this enum.
/// </summary>
public enum GameMode {
	Classic, Duel, Checkpoints, Elimination, Beginner, Standard, Expert, Master
}
