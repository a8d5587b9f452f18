using UnityEngine;

public class LapDisplay : MonoBehaviour
{
	public TextMesh display;
	int lapCount, lap;

	public void Init(int laps)
	{
		lapCount = laps;
		Set(1, true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows "lap/laps"; the text is rewritten only when the lap changes, unless forced.
	/// </summary>
	public void Set(int newLap, bool force)
	{
		if (force || newLap != lap) {
			lap = newLap;
			display.text = lap + "/" + lapCount;
		}
	}
}
