using UnityEngine;

/// <summary>
/// Turns the engine's mouse (touch) messages on this object into OnTouch calls.
/// </summary>
public class Touchable : MonoBehaviour
{
	public virtual void OnTouchDown() { }
	public virtual void OnTouchDrag() { }
	public virtual void OnTouchUp() { }

	void OnMouseDown() { OnTouchDown(); }
	void OnMouseDrag() { OnTouchDrag(); }
	void OnMouseUp() { OnTouchUp(); }
}
