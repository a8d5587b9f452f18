/*
 * Drives SwipeControl with simulated mouse messages to check its brake and nitro flags across
 * drags and several fingers.
 */
using UnityEngine;
using Xunit;

public class SwipeControlTests
{
	static SwipeControl swipe;

	static void Finger(string message, float y)
	{
		Input.mousePosition = new Vector3(100, y, 0);
		swipe.gameObject.SendMessage(message);
	}

	[Fact]
	public void DragUpPastTheThresholdBrakesDownUsesNitroAndBothClearWhenTheLastFingerLifts()
	{
		Fresh.Start();
		swipe = new GameObject("Swipe").AddComponent<SwipeControl>();
		Finger("OnMouseDown", 300);
		Finger("OnMouseDrag", 400);
		Assert.False(swipe.brake);
		// A drag 150 up from the press brakes where 100 did not. A second finger's lift keeps the
		// brake until the last finger lifts.
		Finger("OnMouseDrag", 450);
		Assert.True(swipe.brake);
		Finger("OnMouseDown", 0);
		Finger("OnMouseUp", 0);
		Assert.True(swipe.brake);
		Finger("OnMouseUp", 0);
		Assert.False(swipe.brake);

		Finger("OnMouseDown", 300);
		// Dragging down 150 uses nitro instead.
		Finger("OnMouseDrag", 150);
		Assert.True(swipe.nitro);
		Assert.False(swipe.brake);
		Finger("OnMouseUp", 150);
		Assert.False(swipe.nitro);
	}
}
