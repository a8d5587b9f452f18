/*
 * Shows the race position as ordinal text and briefly pops the text larger whenever the position
 * changes. Set starts the animation, and Update shrinks the text back to its base scale and then
 * disables itself until the next change.
 */
using UnityEngine;

public class PositionDisplay : MonoBehaviour {

	
	public TextMesh display;
	private Vector3 baseScale;
	private Vector3 fromScale;
	
	/// <summary>
	/// −1 never matches a real position, so the first Set always updates.
	/// </summary>
	private int currentPosition = -1;
	
	private float currentTime = 0f;
	private float time = 0.5f;
	
	public void Init(int positionCount)
	{
		baseScale = transform.localScale;
		fromScale = baseScale*1.2f;
		// Shows the ordinal of the racer count, such as the last place, until the first Set
		// arrives.
		display.text = Helper.IntToOrdinal(positionCount);
	}
	
	public void Set(int position)
	{
		if (currentPosition != position)
		{
			currentPosition = position;
			// Positions arrive zero-based, so position 0 is shown as the ordinal of 1.
			display.text = Helper.IntToOrdinal(currentPosition+1);
			transform.localScale = fromScale;
			currentTime = 0f;
			// Turns Update back on, so the animation runs.
			enabled = true;
		}
	}
	
	public void Toggle(bool enable)
	{
		gameObject.SetActive(enable);	
	}
	
	private void Update()
	{
		if (currentTime < time)
		{
			// Scales from 1.2× to 1× over 0.5 s. With a base x of 1, t = 0 gives 1.2 and t = 1
			// gives 1.0; dividing by baseScale.x turns the eased x into a factor.
			transform.localScale = baseScale*easeInSine(fromScale.x, baseScale.x, currentTime/time)/baseScale.x;
			currentTime += Time.deltaTime;
		}
		else
		{
			transform.localScale = baseScale;
			// Disabling stops the per-frame work until Set enables it again.
			enabled = false;
		}
	}

	float easeInBack(float start, float end, float value){
		end -= start;
		float s = 1.70158f;
		return end * value * value * ( ( s + 1 ) * value - s ) + start;
	}

	float easeInCirc(float start, float end, float value){
		end -= start;
		return -end * (Mathf.Sqrt(1 - value * value) - 1) + start;
	}
	
	float easeInSine(float start, float end, float value){
		end -= start;
		// Equals start + (end − start)(1 − cos(value·π/2)): it moves slowly at first and reaches
		// end at value 1.
		return -end * Mathf.Cos(value * (Mathf.PI/2)) + end + start;
	}
}
