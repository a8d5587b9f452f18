using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh process for each test: the engine's Host.Reset, every static of the game and the stand-ins back to the
/// value it had at the first start (collections copied), and the example's scenes and prefabs registered.
/// </summary>
public static class Fresh
{
	static Dictionary<FieldInfo, object> first;

	static object Copy(object v)
	{
		return v is IEnumerable && !(v is string || v is Array) ? Activator.CreateInstance(v.GetType(), v) : v;
	}

	public static void Start()
	{
		Host.Reset();
		if (first == null) {
			var types = typeof(MenuControl).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes().Where(t => t.Namespace != "UnityEngine"));
			first = types.Where(t => !t.IsGenericTypeDefinition)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral).ToDictionary(f => f, f => Copy(f.GetValue(null)));
		}
		foreach (var kv in first) {
			if (!kv.Key.IsInitOnly) kv.Key.SetValue(null, Copy(kv.Value));
			else if (kv.Value is IList && !(kv.Value is Array)) ((IList)kv.Key.GetValue(null)).Clear();
		}
		Program.Register();
	}

	/// <summary>A fresh start of the game in its Menu scene.</summary>
	public static void Menu()
	{
		Start();
		Application.LoadLevel("Menu");
		Host.Run(1f);
	}
}
