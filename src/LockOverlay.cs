using UnityEngine;

/// <summary>
/// A lock over a tile. The tween that moves it away sends Remove when it ends.
/// </summary>
public class LockOverlay : MonoBehaviour {

    protected static T Spawn<T>(string path, Transform parent, Vector3 position) where T : LockOverlay {
        T ret = CreationHelper.SpawnLocal<T>(path, parent);
        ret.transform.localPosition = position;
        return ret;
    }

    void Remove() {
        Destroy(gameObject);
    }
}
