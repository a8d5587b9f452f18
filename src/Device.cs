using UnityEngine;

public static class Device
{
	public static bool CanTilt()
	{
		return SystemInfo.supportsAccelerometer;
	}

	public static bool IsConnected()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Width over height of the screen, 1.78 on a 16:9 display.
	/// </summary>
	public static float ScreenAspectRaw
	{
		get { return (float)Screen.width / Screen.height; }
	}
}
