using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds scene objects from the game's classes in code, in place of Unity's scene and prefab files: a component's
/// unset public fields are filled as the scene file would fill them.
/// </summary>
public static class Builder
{
	static Transform building;

	public static T Make<T>(string name, Transform parent) where T : Component
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		var c = go.AddComponent<T>();
		var outer = building;
		building = building ?? go.transform;
		Fill(c);
		building = outer;
		return c;
	}

	/// <summary>
	/// A GameObject or Transform field gets a new child named after the field; a field of one of the game's
	/// components gets an ancestor of that type, else the scene's one object of that type outside the tree being
	/// built, else a new child carrying that component; any other component field a new child; a material, clip or
	/// sprite a blank one. Arrays, strings and numbers stay as they are.
	/// </summary>
	public static void Fill(Component c)
	{
		foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			Type type = f.FieldType;
			if (f.GetValue(c) != null || type.IsAbstract) continue;
			object v = null;
			if (type == typeof(GameObject)) v = Child(c.transform, f.Name).gameObject;
			else if (type == typeof(Transform)) v = Child(c.transform, f.Name);
			else if (type == typeof(Material) || type == typeof(AudioClip) || type == typeof(Sprite)) v = Activator.CreateInstance(type);
			else if (typeof(Component).IsAssignableFrom(type)) v = Find(c.transform, type) ?? New(c.transform, f.Name, type);
			if (v != null) f.SetValue(c, v);
		}
	}

	static Component Find(Transform from, Type type)
	{
		if (type.Assembly != typeof(MenuControl).Assembly) return null;
		for (Transform t = from; t != null; t = t.parent) {
			var mine = t.GetComponent(type);
			if (mine) return mine;
		}
		var others = Object.FindObjectsOfType<Component>().Where(x => type.IsInstanceOfType(x) && !Under(x.transform, building)).ToList();
		return others.Count == 1 ? others[0] : null;
	}

	static bool Under(Transform t, Transform root)
	{
		for (; t != null; t = t.parent) if (t == root) return true;
		return false;
	}

	static Component New(Transform parent, string name, Type type)
	{
		var c = Child(parent, name).gameObject.AddComponent(type);
		Fill(c);
		return c;
	}

	public static Transform Child(Transform parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		return go.transform;
	}

	public static Button Btn(Transform parent, string name, string message)
	{
		var b = Child(parent, name).gameObject.AddComponent<Button>();
		b.message = message;
		return b;
	}

	/// <summary>
	/// Makes a button of an object that is already there, under the given name.
	/// </summary>
	public static void MakeButton(GameObject button, string name, string message)
	{
		button.name = name;
		button.AddComponent<Button>().message = message;
	}

	public static TextMesh Text(Transform parent, string name)
	{
		return Child(parent, name).gameObject.AddComponent<TextMesh>();
	}
}
