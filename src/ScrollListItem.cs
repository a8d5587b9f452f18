using UnityEngine;

public class ScrollListItem : MonoBehaviour {

    /// <summary>
    /// The item's buttons pass drags on to the list, so dragging over them scrolls it.
    /// </summary>
    protected void InitButtons(HorizontalScrollList scrollList) {
        foreach (var button in GetComponentsInChildren<Button>(true)) {
            button.scrollList = scrollList;
        }
    }
}
