/*
 * Shows the race time text. It also shows the best lap time with a scale pop, but only when
 * canShowBestTime is set.
 */
using UnityEngine;

public class TimeDisplay : MonoBehaviour 
{
	public TextMesh timeDisplay;
	public TextMesh bestLapTimeDisplay;
	public bool canShowBestTime = false;
	
	public void SetTime(string timeString)
	{
		timeDisplay.text = timeString;
	}
	
	public void SetBestTime(string timeString)
	{
		if (canShowBestTime) 
		{
			bestLapTimeDisplay.gameObject.SetActive(true);
			bestLapTimeDisplay.text = timeString;
			// The display jumps to twice its scale and shrinks back over 0.5 s.
			iTween.ScaleFrom(gameObject, transform.localScale*2, 0.5f);
		}
	}
}
