using UnityEngine;

/// <summary>
/// Counts down the seconds, then shows "GO!" for a second and tells GameController to start the race.
/// </summary>
public class RaceStartCountdown : MonoBehaviour
{
	public TextMesh display;
	int count;

	public void Init()
	{
		Hide();
	}

	public void Play(int seconds)
	{
		count = seconds;
		gameObject.SetActive(true);
		Tick();
	}

	void Tick()
	{
		if (count > 0) {
			display.text = count.ToString();
			count--;
			this.Invoke(Tick, 1f);
		} else {
			display.text = "GO!";
			GameController.instance.CountdownFinished();
			this.Invoke(Hide, 1f);
		}
	}

	void Hide()
	{
		gameObject.SetActive(false);
	}
}
