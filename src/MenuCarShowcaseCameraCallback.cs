/*
 * Declares only an empty AnimationFinished method, so calling it has no effect.
 */
using UnityEngine;

public class MenuCarShowcaseCameraCallback : MonoBehaviour {

	void AnimationFinished() {
    }
}
