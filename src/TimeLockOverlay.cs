using UnityEngine;

/// <summary>
/// A lock with a label and a countdown, over a car that is being repaired or upgraded.
/// </summary>
public class TimeLockOverlay : LockOverlay {

    public TextMesh label;
    public TextMesh timeDisplay;
    float endTime;

    public static TimeLockOverlay Create(string path, Transform parent, Vector3 position) {
        return Spawn<TimeLockOverlay>(path, parent, position);
    }

    public void Countdown(float seconds) {
        endTime = Time.time + seconds;
        gameObject.SetActive(true);
        Update();
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    void Update() {
        timeDisplay.text = CarDetailsLock.TimeString(Mathf.Max(0f, endTime - Time.time));
    }
}
