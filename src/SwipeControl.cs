/*
 * Turns a vertical swipe into braking or nitro. The first finger down sets the start height.
 * Dragging more than the threshold, as a fraction of screen height, sets one flag, and both flags
 * clear when every finger is lifted.
 */
using UnityEngine;

public class SwipeControl : MultiTouchable
{
	public float treshold = 0.2f;
	
	private int touchCount;
	private float initCoord;
	
	public bool brake;
	public bool nitro;
	private float coordFactor;
	
	void Awake()
	{
		// Changes pixel distances into fractions of screen height.
		coordFactor = 1f/Screen.height;
	}

	void Start () 
	{
		
	}
	
	public override void OnTouchDown(Vector2 position)
	{
		touchCount++;
		if (touchCount == 1)
			initCoord = position.y;
	}
	
	public override void OnTouchDrag(Vector2 position)
	{
		// Once one flag is set, the other cannot be set until every finger is lifted.
		if (!brake && !nitro)
		{
			// On a 1000 px screen, a 250 px drag upward gives 0.25, which is over 0.2, so brake is
			// set.
			float deltaY = (position.y - initCoord)*coordFactor;
			
			if (deltaY > treshold)
				brake = true;
			else if (deltaY < -treshold)
				nitro = true;
		} 
	}
	
	public override void OnTouchUp () 
	{
		touchCount--;
		
		if (touchCount == 0)
		{
			brake = false;
			nitro = false;
		}
	}
}
