/*
 * Blinks the wrong-way text: each second its alpha switches between 0.5 and 1.
 */
using UnityEngine;

public class WrongWayDisplay : MonoBehaviour {
	
	public TextMesh display;
	
	private bool even = false;
	
	void Start()
	{
		this.InvokeRepeating(Tick, 1f, 1f);
	}
	
	public void Toggle(bool enable)
	{
		gameObject.SetActive(enable);	
	}
	
	void Tick()
	{
		Color c = display.color;
		c.a = even? 0.5f:1f;
		even = !even;
		display.color = c;
	}
}
