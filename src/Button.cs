using UnityEngine;

/// <summary>
/// A tap plays the button sound and sends message to this object and its ancestors, where the handler is.
/// A press that drags farther than dragLimit pixels is not a tap; inside a scroll list it scrolls the list.
/// Taps are ignored while the menu blocks input.
/// </summary>
public class Button : Touchable
{
	public string message;
	public float dragLimit = 10f;
	internal HorizontalScrollList scrollList;
	Vector2 downPosition;

	public override void OnTouchDown()
	{
		downPosition = Input.mousePosition;
		if (scrollList) scrollList.OnTouchDown();
	}

	public override void OnTouchDrag()
	{
		if (scrollList) scrollList.OnTouchDrag();
	}

	public override void OnTouchUp()
	{
		if (scrollList) scrollList.OnTouchUp();
		if (((Vector2)Input.mousePosition - downPosition).SqrMagnitude() > dragLimit * dragLimit) return;
		if (MenuControl.instance && !MenuControl.inputEnabled) return;
		SFXManager.Instance.PlayButtonSound();
		gameObject.SendMessageUpwards(message);
	}
}
