using UnityEngine;

/// <summary>
/// Stacks its elements downward under content; a drag moves the column within the scroll range.
/// </summary>
public class VerticalScrollList : Touchable
{
	public Transform content;
	public float viewHeight = 4f;
	public float unitsPerPixel = 0.01f;
	float height, scrollEnd, dragStart, contentStart;

	public void Init()
	{
		content.SetLocalPositionY(0f);
		height = 0f;
	}

	public void AddElement(Transform element, float elementHeight)
	{
		element.parent = content;
		element.localPosition = new Vector3(0f, -height, 0f);
		height += elementHeight;
	}

	/// <summary>
	/// The range ends when the last element reaches the bottom of the view.
	/// </summary>
	public void RefreshEnd()
	{
		scrollEnd = Mathf.Max(0f, height - viewHeight);
	}

	public override void OnTouchDown()
	{
		dragStart = Input.mousePosition.y;
		contentStart = content.localPosition.y;
	}

	public override void OnTouchDrag()
	{
		float y = contentStart + (Input.mousePosition.y - dragStart) * unitsPerPixel;
		content.SetLocalPositionY(Mathf.Clamp(y, 0f, scrollEnd));
	}
}
