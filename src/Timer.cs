using UnityEngine;

/// <summary>
/// The race time, running from the end of the countdown until the player's race is over.
/// </summary>
public class Timer : MonoBehaviour
{
	public static Timer instance;
	public float time;
	public bool running;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (running)
			time += Time.deltaTime;
	}

	public string FormattedTime
	{
		get { return Format(time); }
	}

	/// <summary>
	/// Minutes, seconds and hundredths: 65.25 s gives "1:05.25".
	/// </summary>
	public static string Format(float seconds)
	{
		int hundredths = Mathf.RoundToInt(seconds * 100);
		return string.Format("{0}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
	}
}
