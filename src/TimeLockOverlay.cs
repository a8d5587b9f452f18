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
        int left = Mathf.CeilToInt(Mathf.Max(0f, endTime - Time.time));
        timeDisplay.text = string.Format("{0}:{1:00}", left / 60, left % 60);
    }
}
