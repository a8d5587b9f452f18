/*
 * Create builds a MinimapCam through CreationHelper.SpawnScriptInstance, passing null.
 */
using UnityEngine;

public class MinimapCam : MonoBehaviour
{
	public static MinimapCam Create()
	{
		return CreationHelper.SpawnScriptInstance<MinimapCam>(null);
	}
}
