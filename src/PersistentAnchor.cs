using UnityEngine;

/// <summary>
/// A root object kept across scene loads, for managers that live as long as the game.
/// </summary>
public static class PersistentAnchor
{
	static GameObject anchor;

	public static Transform Get()
	{
		if (!anchor) {
			anchor = new GameObject("PersistentAnchor");
			Object.DontDestroyOnLoad(anchor);
		}
		return anchor.transform;
	}
}
