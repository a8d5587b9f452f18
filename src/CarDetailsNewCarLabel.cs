using UnityEngine;

/// <summary>
/// The new car label: shown with the new car spin, its text appears once the delay has run.
/// </summary>
public class CarDetailsNewCarLabel : MonoBehaviour {
	public GameObject label;

	public void Init() {
		Toggle(false);
	}

	public void Toggle(bool show) {
		this.CancelInvoke(Play);
		label.SetActive(false);
		gameObject.SetActive(show);
	}

	public bool IsActive() {
		return gameObject.activeSelf;
	}

	public void PlayDelayed(float delay) {
		this.Invoke(Play, delay);
	}

	void Play() {
		label.SetActive(true);
	}
}
