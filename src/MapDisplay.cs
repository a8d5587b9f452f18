using UnityEngine;

/// <summary>
/// A map tile: name, entry fee and trophies won. Tapping it picks the map.
/// </summary>
public class MapDisplay : ScrollListItem {

    const string prefabPath = "Prefabs/MapDisplay";
    MapData data;

    public TextMesh nameDisplay;
    public TextMesh feeDisplay;
    public TextMesh trophyDisplay;

    public static MapDisplay Create() {
        return CreationHelper.Spawn<MapDisplay>(prefabPath, new Vector3());
    }

    public void Load(MapData data, HorizontalScrollList scrollList) {
        this.data = data;
        InitButtons(scrollList);
        nameDisplay.text = data.displayName;
        feeDisplay.text = PopupManager.PriceText(data.costToPlay);
        trophyDisplay.text = "Trophies: " + data.TrophiesWon() + "/" + data.goal.steps.Length;
    }

    void ClickedAction() {
        MenuControl.instance.MapPicked(data);
    }
}
