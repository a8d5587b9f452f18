using UnityEngine;
using System;

/// <summary>
/// A popup built from Prefabs/Popup: its buttons send ConfirmAction and CancelAction; the back key closes it.
/// Each closes the popup, then calls its action.
/// </summary>
public class Popup : MonoBehaviour, IEscapeBackable {
	public TextMesh titleDisplay;
	public TextMesh messageDisplay;
	public TextMesh priceDisplay;
	public TextMesh confirmLabel;
	public TextMesh cancelLabel;
	public GameObject cancelButton;
	Action confirm, cancel, close;

	public void Set(string title, string message, string price, string confirmText, Action confirm, string cancelText, Action cancel, Action close) {
		titleDisplay.text = title;
		messageDisplay.text = message;
		priceDisplay.text = price;
		confirmLabel.text = confirmText;
		cancelButton.SetActive(cancelText != null);
		cancelLabel.text = cancelText;
		this.confirm = confirm;
		this.cancel = cancel;
		this.close = close;
		EscapeButtonHandler.Register(this);
	}

	void ConfirmAction() {
		Close(confirm);
	}

	void CancelAction() {
		Close(cancel);
	}

	public void EscapeButtonAction() {
		Close(close);
	}

	void Close(Action action) {
		Destroy(gameObject);
		if (action != null) action();
	}

	void OnDestroy() {
		EscapeButtonHandler.Deregister(this);
	}
}
