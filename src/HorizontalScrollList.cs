/*
 * Layout, ScrollTo and dragging all move content along x. Item i sits at spacing × i, so content
 * at −spacing × i shows it, and the drag limit uses the last item.
 */
using UnityEngine;

/// <summary>
/// Lays its items out in a row under content, spacing units apart; a drag moves the row.
/// </summary>
public class HorizontalScrollList : Touchable
{
	public Transform content;
	public float spacing = 3f;
	public float unitsPerPixel = 0.01f;
	float dragStart, contentStart;

	public void Init()
	{
		content.SetLocalPositionX(0f);
	}

	public void Add(Transform item)
	{
		item.parent = content;
		// childCount already includes the new item, so the third item lands at 3 × 2 = 6.
		item.localPosition = new Vector3(spacing * (content.childCount - 1), 0f, 0f);
	}

	public void Clear()
	{
		foreach (Transform item in content) {
			item.gameObject.SetActive(false);
			// Destroy acts only at the end of the frame; detaching now keeps the old items out of
			// the childCount that Add reads right away.
			item.parent = null;
			Destroy(item.gameObject);
		}
		Init();
	}

	public void ScrollTo(int index)
	{
		content.SetLocalPositionX(-spacing * index);
	}

	public override void OnTouchDown()
	{
		dragStart = Input.mousePosition.x;
		contentStart = content.localPosition.x;
	}

	public override void OnTouchDrag()
	{
		// The drag moves by finger pixels times unitsPerPixel, so 200 pixels moves 2 units.
		float x = contentStart + (Input.mousePosition.x - dragStart) * unitsPerPixel;
		content.SetLocalPositionX(Mathf.Clamp(x, -spacing * Mathf.Max(content.childCount - 1, 0), 0f));
	}
}
