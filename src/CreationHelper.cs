/*
 * Creates scene objects: clones a prefab loaded from Resources and returns its component of type
 * T, or builds an empty object named after T that holds a new T.
 */
using UnityEngine;

public static class CreationHelper
{
	public static T Spawn<T>(string prefabPath, Vector3 position) where T : Component
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(prefabPath));
		go.transform.position = position;
		return go.GetComponent<T>();
	}

	public static T SpawnLocal<T>(string prefabPath, Transform parent) where T : Component
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(prefabPath));
		// The parent is set before localPosition is zeroed, so the clone lands on the parent's
		// origin.
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		return go.GetComponent<T>();
	}

	public static T SpawnScriptInstance<T>(Transform parent) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}
}
