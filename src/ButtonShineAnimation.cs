using UnityEngine;

/// <summary>
/// A shine that sweeps once across its button.
/// </summary>
public class ButtonShineAnimation : MonoBehaviour {
	public void Shine() {
		iTween.Stop(gameObject);
		transform.SetLocalPositionX(-0.5f);
		iTween.MoveTo(gameObject, iTween.Hash("x", 0.5f, "islocal", true, "time", 0.4f, "easetype", iTween.EaseType.easeInOutSine));
	}
}
