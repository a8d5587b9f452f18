/*
 * Binds each chapter's data to a preset display in a horizontal scroll list and forwards a chosen
 * chapter to the menu controller. Init and Refresh index chapterDisplays by chapter count, so it
 * needs at least that many entries.
 */
using UnityEngine;

public class ChapterPane : Pane {
	
	public ChapterDataManager chapterDatas;
	public HorizontalScrollList scrollList;
	public ChapterDisplay[] chapterDisplays;
	
	public string paneTitle = "Tap to Choose Your Chapter";
	
	public override void Init () {
		scrollList.Init();

		this.chapterDatas = DataManager.Instance.chapterDataManager;
		
		for (int i = 0; i < this.chapterDatas.Count; ++i) {
			this.chapterDisplays[i].Init(this, this.chapterDatas[i], this.scrollList);
		}
		
		base.Init();
	}

	public override void Refresh() {
		for (int i = 0; i < this.chapterDatas.Count; ++i) {
			this.chapterDisplays[i].Refresh();
		}
	}
	
	public void ChooseChapter(ChapterData chapterData) {
		MenuControl.instance.ChapterPicked(chapterData);
	}
	
	
	public void BackAction() {
		Back();
	}
}
