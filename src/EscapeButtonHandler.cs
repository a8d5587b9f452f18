/*
 * One handler under PersistentAnchor checks the back key every frame and calls only the most
 * recently registered target. The targets behave as a stack that screens join and leave.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The device back key goes to the last registered IEscapeBackable.
/// </summary>
public class EscapeButtonHandler : MonoBehaviour
{
	static EscapeButtonHandler instance;
	static List<IEscapeBackable> backables = new List<IEscapeBackable>();

	public static void Init()
	{
		if (!instance)
			instance = CreationHelper.SpawnScriptInstance<EscapeButtonHandler>(PersistentAnchor.Get());
	}

	public static void Register(IEscapeBackable backable)
	{
		// Removing first moves a target that registers again to the top, without a duplicate.
		backables.Remove(backable);
		backables.Add(backable);
	}

	public static void Deregister(IEscapeBackable backable)
	{
		backables.Remove(backable);
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && backables.Count > 0)
			backables[backables.Count - 1].EscapeButtonAction();
	}
}
