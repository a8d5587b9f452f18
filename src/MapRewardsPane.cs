using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The goal rewards of every map of a game mode, a group per map.
/// </summary>
public class MapRewardsPane : Pane {
	const string groupPrefabPath = "Prefabs/MapRewardGroup";
	List<MapRewardGroupDisplay> groups = new List<MapRewardGroupDisplay>();

	public void Load(GameModeData mode) {
		foreach (MapRewardGroupDisplay group in groups) {
			Destroy(group.gameObject);
		}
		groups.Clear();
		for (int i = 0; i < mode.maps.Length; ++i) {
			MapRewardGroupDisplay group = CreationHelper.SpawnLocal<MapRewardGroupDisplay>(groupPrefabPath, transform);
			group.transform.localPosition = new Vector3(0f, -i, 0f);
			group.Load(mode.maps[i]);
			groups.Add(group);
		}
	}
}
