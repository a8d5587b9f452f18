using System;
using UnityEngine;

/// <summary>
/// Method-group forms of Unity's by-name Invoke calls, and small Transform and Material setters. The method
/// runs on the receiver, so it must be one of the receiver's own methods.
/// </summary>
public static class Extensions
{
	public static void Invoke(this MonoBehaviour mb, Action action, float time)
	{
		mb.Invoke(action.Method.Name, time);
	}

	/// <summary>
	/// Cancels a pending call of the same method first, so only one is ever queued.
	/// </summary>
	public static void Reinvoke(this MonoBehaviour mb, Action action, float time)
	{
		mb.CancelInvoke(action.Method.Name);
		mb.Invoke(action.Method.Name, time);
	}

	public static void CancelInvoke(this MonoBehaviour mb, Action action)
	{
		mb.CancelInvoke(action.Method.Name);
	}

	public static void InvokeRepeating(this MonoBehaviour mb, Action action, float time, float repeatRate)
	{
		mb.InvokeRepeating(action.Method.Name, time, repeatRate);
	}

	public static void SetLocalPositionX(this Transform t, float x)
	{
		Vector3 p = t.localPosition;
		p.x = x;
		t.localPosition = p;
	}

	public static void SetLocalPositionY(this Transform t, float y)
	{
		Vector3 p = t.localPosition;
		p.y = y;
		t.localPosition = p;
	}

	public static void SetLocalEulerY(this Transform t, float y)
	{
		Vector3 e = t.localEulerAngles;
		e.y = y;
		t.localEulerAngles = e;
	}

	public static void AddLocalEulerY(this Transform t, float y)
	{
		t.SetLocalEulerY(t.localEulerAngles.y + y);
	}

	public static void SetAlpha(this Material material, float alpha)
	{
		Color c = material.color;
		c.a = alpha;
		material.color = c;
	}
}
