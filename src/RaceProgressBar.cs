using UnityEngine;

/// <summary>
/// A marker per racer, placed along the bar by the share of the race it has covered.
/// </summary>
public class RaceProgressBar : MonoBehaviour
{
	public float width = 4f;
	Transform[] markers;

	void Start()
	{
		markers = new Transform[TrackController.instance.racerCount];
		for (int i = 0; i < markers.Length; i++) {
			markers[i] = new GameObject("Racer" + i).transform;
			markers[i].parent = transform;
		}
	}

	void Update()
	{
		for (int i = 0; i < markers.Length; i++)
			if (markers[i])
				markers[i].SetLocalPositionX(TrackController.instance.GetProgress(i) * width);
	}

	public void RemoveRacer(int racerID)
	{
		Destroy(markers[racerID].gameObject);
	}
}
