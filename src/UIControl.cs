/*
 * Controls the race UI: the countdown, control buttons, HUD, pause window and finish overlay. Init
 * sets up the countdown, and LateInit sets up the HUD. Escape toggles pause through GameController
 * unless input is off or the race is over. Finishing the race hides the controls and the pause
 * window and blocks any further pausing. Going to the menu turns input off for good, so later
 * Escape presses do nothing.
 */
using UnityEngine;

/// <summary>
/// Used for controlling player hud and controls input
/// </summary>
public class UIControl : MonoBehaviour 
{

	public RaceStartCountdown countdown;									//SET in inspector
	public ControlButtons controlButtons;									//SET in inspector
	public PlayerHUD gameStatus;											//SET in inspector
	public RaceFinishedOverlay raceFinishedOverlay;							//SET in inspector
	public GameObject menuButton; 											//SET in inspector
	public GameObject pauseWindow;											//SET in inspector
	
	bool inputEnabled = true;
	bool raceFinished = false;
	
	
	public void Init()
	{
		countdown.Init();
	}
	
	public void LateInit()
	{
		gameStatus.Init();
	}
	
	public void StartCountdown(int seconds)
	{
		countdown.Play(seconds);
	}
	
	public void SetRaceFinishedText(string text)
	{
		raceFinishedOverlay.SetText(text);
	}
	
	public void SetForRaceFinished()
	{
		menuButton.SetActive(false);
		controlButtons.Toggle(false);
		gameStatus.Toggle(false);
		raceFinishedOverlay.Show(true);
		pauseWindow.SetActive(false);
		// From here on, EscapeAction ignores presses.
		raceFinished = true;
	}
	
	private void TogglePauseWindow(bool enable)
	{
		pauseWindow.SetActive(enable);
		// The HUD and controls are hidden while paused and come back on resume.
		gameStatus.Toggle(!enable);
		controlButtons.Toggle(!enable);
		menuButton.SetActive(!enable);
	}
	
	public void ToggleButtonsAndHUD(bool enable)
	{
		controlButtons.gameObject.SetActive(enable);
		gameStatus.gameObject.SetActive(enable);
	}
	
	public void EscapeAction()
	{
		if (inputEnabled && !raceFinished)
		{
			if (GameController.instance.isPaused)
			{
				ResumeAction();
			}
			else
			{
				PauseAction();
			}
		}
	}
	
	private void PauseAction()
	{
		if (inputEnabled)
		{
			TogglePauseWindow(true);
			GameController.instance.Pause();
		}
	}
	
	private void ResumeAction()
	{
		if (inputEnabled)
		{
			TogglePauseWindow(false);
			GameController.instance.Resume();
		}
	}
	
	void MenuAction()
	{
		// Turned off before going back to the menu, so pause and resume cannot fire during the
		// switch.
		inputEnabled = false;
		GameController.instance.GoBackToMenu();
		pauseWindow.SetActive(false);
		raceFinishedOverlay.Show(false);
	}
}
