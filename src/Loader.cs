using System;
using UnityEngine;

/// <summary>
/// The loading cover: Show covers the screen and loads a scene; the cover hides half a second later.
/// </summary>
public class Loader : MonoBehaviour
{
	public static bool IsVisible;
	public static event Action LoaderWillHide;
	static Loader instance;

	public static void Show(string levelName)
	{
		if (!instance) {
			instance = CreationHelper.SpawnScriptInstance<Loader>(PersistentAnchor.Get());
			instance.gameObject.AddComponent<TextMesh>().text = "Loading...";
		}
		instance.gameObject.SetActive(true);
		IsVisible = true;
		Application.LoadLevel(levelName);
		instance.Reinvoke(instance.Hide, 0.5f);
	}

	void Hide()
	{
		IsVisible = false;
		gameObject.SetActive(false);
		if (LoaderWillHide != null) LoaderWillHide();
	}
}
