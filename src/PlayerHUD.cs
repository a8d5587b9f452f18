/*
 * Drives the in-race HUD for one followed car. Init reads the track setup: it hides the lap
 * counter where laps are not shown, and shows either the checkpoint counter or the position
 * counter depending on the race type. SetTarget links the speed, nitro and hitpoint displays to
 * the car, calling Init first if needed. Update then refreshes time, speed, nitro, hitpoints,
 * position and lap every frame. The reset button is shown while either of its two sources allows a
 * reset.
 */
using UnityEngine;

/// <summary>
/// Used for displaying information on the gameplay screen DURING race
/// </summary>
public class PlayerHUD : MonoBehaviour {
	public static PlayerHUD instance;
	private bool initialized = false;
	public LapDisplay lapDisplay;						//SET in inspector
	public PositionDisplay positionDisplay;			//SET in inspector
	public TimeDisplay timeDisplay;					//SET in inspector
	public NitroDisplay nitroDisplay;				//SET in inspector
	public SpeedDisplay speedDisplay;				//SET in inspector
	public CollectedGoldDisplay collectedGoldDisplay;   //SET in inspector
	public HitpointDisplay hitpointDisplay;				//SET in inspector
	public CheckpointDisplay checkpointDisplay;				//SET in inspector
	public EliminationCountdownDisplay eliminationCountdownDisplay; //SET in inspector
	public CheckpointCountdownDisplay checkpointCountdownDisplay; //SET in inspector
	public WrongWayDisplay wrongWayDisplay;			//SET in inspector
	public RaceProgressBar raceProgressBar;
	
	private int targetID;
	private Timer timer;
	private TrackController track;
	
	private bool minimapEnabled;
	public GameObject minimap;						//SET in inspector
	
	private bool shouldShowPosition;
	
	public GameObject resetButton;					//SET in inspector
	
	private bool resettableByWatcher;
	private bool resettableByTrack;
	
	public void Init()
	{
		instance = this;
		// Timer.instance and TrackController.instance must already exist; Update reads both every
		// frame.
		timer = Timer.instance;
		track = TrackController.instance;
		lapDisplay.Init(track.lapCount);
		if (!track.ShouldShowLaps()){
			lapDisplay.Hide();	
		}
		// In checkpoint races, the position counter is replaced by a checkpoint counter set to the
		// track's total.
		shouldShowPosition = !track.IsCheckpointRace();
		if (!shouldShowPosition){
			//currently race is about reaching checkpoint within time limit
			checkpointDisplay.Init(track.GetTotalCheckpoints());
			checkpointDisplay.Toggle(true);
			positionDisplay.Toggle(false);
		} else {
			positionDisplay.Init(track.racerCount);
			positionDisplay.Toggle(true);
			checkpointDisplay.Toggle(false);
		}
		minimapEnabled = false;
		if (minimapEnabled)
			MinimapCam.Create();
		else
			minimap.SetActive(false);
		
		eliminationCountdownDisplay.Init();
		
		initialized = true;
	}

	public void SetTarget(Car target)
	{
		if (!initialized)
			Init();
		
		// Update uses this id to look up position and lap on the track.
		targetID = target.id;
		speedDisplay.SetTarget(target.GetComponent<Drivetrain>());
		nitroDisplay.SetTarget(target.GetComponent<Nitro>());
		hitpointDisplay.SetTarget(target);
		collectedGoldDisplay.Refresh();
	}
	
	void Update()
	{
		timeDisplay.SetTime(timer.FormattedTime);
		nitroDisplay.Refresh();
		speedDisplay.Refresh();
		hitpointDisplay.Refresh();
		if (shouldShowPosition)
		{
			positionDisplay.Set(track.GetRacerPosition(targetID));
		}
		
		// Updated even when the lap display was hidden in Init.
		lapDisplay.Set(track.GetRacerDisplayLap(targetID), false);
	}
	
	public void CollectedGold(int gold)
	{
		collectedGoldDisplay.AddCollected(gold);
	}
	
	public void BestLapAchieved(float time)
	{
	}
	
	public void ShowWrongWay()
	{
		wrongWayDisplay.Toggle(true);
	}
	
	public void HideWrongWay()
	{
		wrongWayDisplay.Toggle(false);	
	}
	
	public void ToggleResetButton(bool enable, ResetSourceID id)
	{
		// Each source keeps its own flag; for example, turning Track off still leaves the button
		// visible while Watcher is on.
		if (id == ResetSourceID.Track)
			resettableByTrack = enable;
		else
			resettableByWatcher = enable;
		
		resetButton.SetActive(resettableByTrack || resettableByWatcher);
	}
	
	void ResetAction()
	{
		// Always resets racer 0.
		GameController.instance.ResetCar(0);
	}
	
	public void Toggle(bool enable)
	{
		gameObject.SetActive(enable);	
	}
	
	public void RacerEliminated(int racerID)
	{
		raceProgressBar.RemoveRacer(racerID);
	}
}
