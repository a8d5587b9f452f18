using UnityEngine;

/// <summary>
/// Runs the race scene: sets up the track and the cars from RaceData.current (a debug race when there is none),
/// the tutorial of the first race, the countdown, pause, resets and the end of the player's race.
/// </summary>
public class GameController : MonoBehaviour, IEscapeBackable
{
	public static GameController instance;
	const string tutorialPrefsKey = "TutorialShown";
	public UIControl ui;
	public Car player;
	public bool isPaused;

	/// <summary>
	/// The HUD, the buttons and pausing stay off until the countdown ends: the HUD is not set up before.
	/// </summary>
	void Awake()
	{
		instance = this;
		ui.ToggleButtonsAndHUD(false);
		ui.menuButton.SetActive(false);
	}

	void Start()
	{
		if (RaceData.current == null)
			RaceData.current = RaceData.CreateDebug();
		MapData map = RaceData.current.map;
		CarParams p = RaceData.current.player.carParams;
		TrackController track = TrackController.instance;
		track.Init(map);
		Car[] cars = new Car[track.racerCount];
		cars[0] = player;
		player.Init(0, p.accelTime, p.maxSpeed, p.hitPoints, p.maxHitPoints);
		Nitro nitro = player.GetComponent<Nitro>();
		nitro.tanks = p.nitroTanks;
		nitro.speed = p.nitroSpeed;
		for (int i = 1; i < cars.Length; i++) {
			GameObject o = new GameObject("Opponent" + i);
			o.AddComponent<Nitro>();
			o.AddComponent<Drivetrain>();
			cars[i] = o.AddComponent<Car>();
			cars[i].Init(i, p.accelTime, map.mapAIData.opponentSpeed, p.maxHitPoints, p.maxHitPoints);
		}
		track.cars = cars;
		ui.Init();
		if (PlayerPrefs.GetInt(tutorialPrefsKey) == 0) {
			PlayerPrefs.SetInt(tutorialPrefsKey, 1);
			TutorialWindow.Create(ui.transform, Countdown);
		} else {
			Countdown();
		}
	}

	void Countdown()
	{
		ui.StartCountdown(3);
	}

	/// <summary>
	/// Called by RaceStartCountdown at "GO!".
	/// </summary>
	public void CountdownFinished()
	{
		ui.ToggleButtonsAndHUD(true);
		ui.menuButton.SetActive(true);
		EscapeButtonHandler.Register(this);
		ui.LateInit();
		ui.gameStatus.SetTarget(player);
		TrackController.instance.running = true;
		Timer.instance.running = true;
	}

	/// <summary>
	/// The player finished, was eliminated or ran out of time (text null for a finish): the result goes to RaceData.
	/// </summary>
	public void PlayerOut(int place, string text)
	{
		Timer.instance.running = false;
		RaceData.current.Finish(place, Timer.instance.time, ui.gameStatus.collectedGoldDisplay.collected, player.hitPoints);
		ui.SetRaceFinishedText(text ?? Helper.IntToOrdinal(place + 1));
		ui.SetForRaceFinished();
	}

	public void ResetCar(int id)
	{
		TrackController.instance.ResetCar(id);
	}

	public void Pause()
	{
		isPaused = true;
		Time.timeScale = 0;
	}

	public void Resume()
	{
		isPaused = false;
		Time.timeScale = 1;
	}

	/// <summary>
	/// MenuControl opens the results when the race was finished.
	/// </summary>
	public void GoBackToMenu()
	{
		Loader.Show("Menu");
	}

	public void EscapeButtonAction()
	{
		ui.EscapeAction();
	}

	void OnDestroy()
	{
		EscapeButtonHandler.Deregister(this);
	}
}
