using UnityEngine;

/// <summary>
/// The result of the finished race: place, time and what was earned. Continue leaves through MenuControl.LeftResults.
/// </summary>
public class ResultsPane : Pane {
	public TextMesh placeDisplay;
	public TextMesh timeDisplay;
	public TextMesh rewardDisplay;

	public override void Refresh() {
		RaceData race = RaceData.current;
		placeDisplay.text = Helper.IntToOrdinal(race.place + 1) + " place";
		timeDisplay.text = "Time " + Timer.Format(race.time);
		rewardDisplay.text = "Earned " + PopupManager.RewardText(race.reward);
	}

	protected override void WillShow() {
		base.WillShow();
		Refresh();
	}
}
