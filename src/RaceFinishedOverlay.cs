/*
 * Sets the overlay's text and turns its GameObject on or off.
 */
using UnityEngine;

public class RaceFinishedOverlay : MonoBehaviour
{
	public TextMesh display;

	public void SetText(string text)
	{
		display.text = text;
	}

	public void Show(bool show)
	{
		gameObject.SetActive(show);
	}
}
