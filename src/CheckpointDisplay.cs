using UnityEngine;

/// <summary>
/// Shows the checkpoints reached out of the total.
/// </summary>
public class CheckpointDisplay : MonoBehaviour
{
	public TextMesh display;
	int total;

	public void Init(int count)
	{
		total = count;
	}

	public void Toggle(bool enable)
	{
		gameObject.SetActive(enable);
	}

	void Update()
	{
		display.text = TrackController.instance.reached + "/" + total;
	}
}
