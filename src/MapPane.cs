using UnityEngine;

/// <summary>
/// The maps of a game mode, a tile each; its rewards button opens the mode's rewards.
/// </summary>
public class MapPane : Pane {
	public HorizontalScrollList scrollList;

	public override void Init() {
		scrollList.Init();
		base.Init();
	}

	public void Load(GameModeData mode, int index = 0) {
		scrollList.Clear();
		for (int i = 0; i < mode.maps.Length; ++i) {
			MapDisplay display = MapDisplay.Create();
			display.name = "Map" + (i + 1);
			scrollList.Add(display.transform);
			display.Load(mode.maps[i], scrollList);
		}
		scrollList.ScrollTo(index);
	}
}
