using UnityEngine;

/// <summary>
/// Counts and shows the gold collected in the race; the count goes to the race result.
/// </summary>
public class CollectedGoldDisplay : MonoBehaviour
{
	public TextMesh display;
	public int collected;

	public void AddCollected(int gold)
	{
		collected += gold;
		Refresh();
	}

	public void Refresh()
	{
		display.text = collected.ToString();
	}
}
