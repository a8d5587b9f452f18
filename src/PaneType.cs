/// <summary>
/// Identifies each menu screen; Pane.type holds one of these values.
/// </summary>
public enum PaneType {
	Main,
	CarDetails,
	ChooseMap,
	ChooseMode,
	ChooseChapter,
	Results,
	Rewards,
	Shop,
	Options,
	Achievements,
}
