using UnityEngine;

/// <summary>
/// One map's goal steps, a MapRewardDisplay per step in a row under the map's name.
/// </summary>
public class MapRewardGroupDisplay : MonoBehaviour {

    public TextMesh mapNameDisplay;

    public void Load(MapData map) {
        mapNameDisplay.text = map.displayName;
        for (int i = 0; i < map.goal.steps.Length; ++i) {
            MapRewardDisplay display = MapRewardDisplay.Create(map.goal.steps[i]);
            display.transform.parent = transform;
            display.transform.localPosition = new Vector3(i + 1f, 0f, 0f);
        }
    }
}
