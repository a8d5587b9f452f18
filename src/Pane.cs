using UnityEngine;

/// <summary>
/// A menu screen. Show and Hide are 0.5 s transitions that report to MenuControl; Init leaves the pane hidden.
/// </summary>
public class Pane : MonoBehaviour {
	public PaneType type;
	public bool hasBottomBar;

	public virtual void Init() {
		gameObject.SetActive(false);
	}

	public virtual void Refresh() {
	}

	public virtual void Show() {
		WillShow();
		this.Invoke(ShowFinished, 0.5f);
	}

	public virtual void Hide() {
		WillHide();
		this.Invoke(HideFinished, 0.5f);
	}

	protected virtual void WillShow() {
		gameObject.SetActive(true);
	}

	protected virtual void WillHide() {
		MenuControl.instance.PaneWillHide(this);
	}

	protected void ShowFinished() {
		MenuControl.instance.PaneShown(this);
	}

	protected void HideFinished() {
		gameObject.SetActive(false);
		MenuControl.instance.PaneHidden(this);
	}

	public virtual bool CanHide() {
		return true;
	}

	public virtual void PrepareToHide() {
	}

	protected void Back() {
		MenuControl.instance.GoBack();
	}
}
