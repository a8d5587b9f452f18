using UnityEngine;

/// <summary>
/// A Touchable that gets the touch position, one OnTouchDown and one OnTouchUp per finger.
/// </summary>
public class MultiTouchable : MonoBehaviour
{
	public virtual void OnTouchDown(Vector2 position) { }
	public virtual void OnTouchDrag(Vector2 position) { }
	public virtual void OnTouchUp() { }

	void OnMouseDown() { OnTouchDown(Input.mousePosition); }
	void OnMouseDrag() { OnTouchDrag(Input.mousePosition); }
	void OnMouseUp() { OnTouchUp(); }
}
