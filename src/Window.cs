using UnityEngine;

/// <summary>
/// A window over the menu: its GameObject is open while active. Its close button sends CloseAction.
/// </summary>
public class Window : MonoBehaviour {
	public void Show() {
		gameObject.SetActive(true);
	}

	public virtual void Hide() {
		gameObject.SetActive(false);
	}

	public bool IsActive() {
		return gameObject.activeSelf;
	}

	void CloseAction() {
		Hide();
	}
}
