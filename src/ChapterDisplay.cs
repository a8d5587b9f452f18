/*
 * Scroll-list item for one chapter. Init stores the chapter and the owning pane, wires the buttons
 * and shows the name, the percent complete and a picture that is grayscale while the chapter is
 * locked. A click hands the chapter back to the pane.
 */
using UnityEngine;

public class ChapterDisplay : ScrollListItem {

    ChapterData chapterData;
    ChapterPane pane;

    public SpriteRenderer picRenderer;
    public TextMesh chapterNameDisplay;
    public TextMesh completionDisplay;

    public void Init(ChapterPane pane, ChapterData chapterData, HorizontalScrollList scrollList) {
        this.chapterData = chapterData;
        this.pane = pane;
        InitButtons(scrollList);
        Refresh();
    }

    public void Refresh() {
        chapterNameDisplay.text = chapterData.displayName;
        completionDisplay.text = chapterData.percentComplete + "%";
        TogglePicGrayscale(!chapterData.isUnlocked);
    }

    void TogglePicGrayscale(bool enable) {
        // The factor is 1 for a locked chapter and 0 otherwise.
        picRenderer.material.SetFloat("_GrayscaleFactor", enable ? 1 : 0);
    }

    void ClickedAction() {
        pane.ChooseChapter(chapterData);
    }
}
