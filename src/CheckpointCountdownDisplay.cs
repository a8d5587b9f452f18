using UnityEngine;

/// <summary>
/// Shows the time left to reach the next checkpoint; hides itself outside checkpoint races.
/// </summary>
public class CheckpointCountdownDisplay : MonoBehaviour
{
	public TextMesh display;

	void Update()
	{
		TrackController track = TrackController.instance;
		if (track.IsCheckpointRace())
			display.text = track.timeLeft.ToString("0.0");
		else
			gameObject.SetActive(false);
	}
}
