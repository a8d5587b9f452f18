using UnityEngine;

/// <summary>
/// Shows the nitro tanks left.
/// </summary>
public class NitroDisplay : MonoBehaviour
{
	public TextMesh display;
	Nitro nitro;

	public void SetTarget(Nitro target)
	{
		nitro = target;
	}

	public void Refresh()
	{
		display.text = nitro.tanks.ToString();
	}
}
