using UnityEngine;

/// <summary>
/// The Race scene and the tutorial prefab. The opponents are made by GameController at start.
/// </summary>
public static class RaceScene {
	public static void Register() {
		Host.RegisterScene("Race", Build);
		Host.RegisterPrefab("Prefabs/Tutorial", Tutorial);
	}

	static void Build() {
		Builder.Make<TrackController>("Track", null);
		Builder.Make<Timer>("Timer", null);
		GameObject car = new GameObject("PlayerCar");
		car.AddComponent<Nitro>();
		car.AddComponent<Drivetrain>();
		car.AddComponent<SwipeControl>();
		car.AddComponent<Car>();

		UIControl ui = Builder.Make<UIControl>("UI", null);
		Builder.MakeButton(ui.menuButton, "PauseButton", "PauseAction");
		Builder.MakeButton(ui.gameStatus.resetButton, "ResetButton", "ResetAction");
		ui.gameStatus.wrongWayDisplay.display.text = "WRONG WAY";
		ui.gameStatus.wrongWayDisplay.Toggle(false);
		Transform window = ui.pauseWindow.transform;
		window.name = "PauseWindow";
		Builder.Text(window, "PausedText").text = "PAUSED";
		Builder.Btn(window, "ResumeButton", "ResumeAction");
		Builder.Btn(window, "MenuButton", "MenuAction");
		ui.pauseWindow.SetActive(false);
		Builder.Btn(ui.controlButtons.transform, "BrakeButton", "BrakeAction");
		Builder.Btn(ui.controlButtons.transform, "NitroButton", "NitroAction");
		Builder.Btn(ui.raceFinishedOverlay.transform, "ContinueButton", "MenuAction");
		ui.raceFinishedOverlay.Show(false);
		// Texts named "display" take their display's name, so the screen tells them apart.
		foreach (TextMesh text in ui.GetComponentsInChildren<TextMesh>(true))
			if (text.name == "display")
				text.name = text.transform.parent.name;
		Builder.Make<GameController>("Game", null);
	}

	static GameObject Tutorial() {
		TutorialWindow t = Builder.Make<TutorialWindow>("Tutorial", null);
		t.underlay.AddComponent<Renderer>();
		Builder.Text(t.group.transform, "TutorialText").text = "Swipe down: nitro. Swipe up: brake.";
		Builder.Btn(t.group.transform, "TutorialButton", "ButtonPressed");
		return t.gameObject;
	}
}
