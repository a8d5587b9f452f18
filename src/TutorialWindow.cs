/*
 * Spawns the tutorial overlay, which slides in with a dimmed underlay and a wobbling steering
 * picture. A button press after the intro closes it, and then the callback runs. Its tweens ignore
 * timescale, so it animates while the game is paused. It slides in from x = 4 to 0 and out to −4,
 * and the underlay fades to 0.6 and back to 0.
 */
using UnityEngine;

public class TutorialWindow : MonoBehaviour
{
	const string prefabPath = "Prefabs/Tutorial";
	public GameObject group;
	public GameObject underlay;
	public GameObject steeringPic;
	
	bool isShowing = false;
	
	public System.Action finishedAction;
	
	public static TutorialWindow Create(Transform parent, System.Action finishedAction)
	{
		TutorialWindow tw = CreationHelper.SpawnLocal<TutorialWindow>(prefabPath, parent);
		tw.finishedAction = finishedAction;
		return tw;
	}
	
	void Start()
	{
		Play();
	}
	
	void Play()
	{
		// A pingpong rotation that loops while the window exists.
		iTween.RotateBy(steeringPic, iTween.Hash("z", 0.05f, "time", 0.5f, "looptype", iTween.LoopType.pingPong, 
			"space", Space.Self, "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
		
		underlay.renderer.material.SetAlpha(0f);
		// ShowFinished runs when the fade ends.
		iTween.FadeTo(underlay, iTween.Hash("amount", .6f, "time", 0.5f, "ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "ShowFinished"));
		
		group.transform.SetLocalPositionX(4);
		iTween.MoveTo(group, iTween.Hash("x", 0f, "time", 0.5f, "ignoretimescale", true));
	}
	
	void ShowFinished()
	{
		isShowing = true;
	}
	
	void ButtonPressed()
	{
		// Presses before the intro finishes are ignored.
		if (isShowing)
			Hide();
	}
	
	void Hide()
	{
		iTween.FadeTo(underlay, iTween.Hash("amount", 0f, "time", 0.5f, "ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "HideFinished"));
		iTween.MoveTo(group, iTween.Hash("x", -4f, "time", 0.5f, "ignoretimescale", true));
	}
	
	void HideFinished()
	{
		// The callback runs after Destroy is requested.
		Destroy(gameObject);
		if (finishedAction != null)
			finishedAction();
	}
}
