using UnityEngine;

/// <summary>
/// The lock of a mode that opens once the previous mode is completed far enough.
/// </summary>
public class CompletionLockOverlay : LockOverlay {

    public TextMesh label;

    public static CompletionLockOverlay Create(string path, Transform parent, Vector3 position) {
        return Spawn<CompletionLockOverlay>(path, parent, position);
    }

    public void SetCompletion(int percent) {
        label.text = percent > 0 ? "Complete " + percent + "%\nof the previous mode" : "Locked";
    }
}
