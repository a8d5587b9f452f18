using UnityEngine;

/// <summary>
/// Shows the metres left until the lap end that puts the last racer out; hides itself when no elimination is to come.
/// </summary>
public class EliminationCountdownDisplay : MonoBehaviour
{
	public TextMesh display;

	public void Init()
	{
		Update();
	}

	void Update()
	{
		float metres = TrackController.instance.ToNextElimination();
		if (metres > 0)
			display.text = Mathf.CeilToInt(metres) + "m";
		else
			gameObject.SetActive(false);
	}
}
