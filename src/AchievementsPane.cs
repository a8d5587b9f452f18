/*
 * Lists every achievement in a vertical scroll list and offers to claim the sum of all unclaimed
 * rewards. Init builds one display per achievement once. Each WillShow refreshes those displays
 * and recomputes the total, showing the claim group only when the total is non-empty. Claiming
 * adds the total to the player, marks the rewards claimed, then refreshes so the claim group hides
 * again.
 */
using UnityEngine;

public class AchievementsPane : Pane {
	AchievementManager achievManager;
	AchievementDisplay[] achievDisplays;
	public VerticalScrollList scrollList;
	Reward rewardToClaim;
	
	public GameObject claimGroup;

	public override void Init() {
		base.Init();

		achievManager = DataManager.Instance.achievementManager;

		scrollList.Init();

		SpawnAllAchievs();
	}

	protected override void WillShow()
	{
		base.WillShow();
		Refresh ();
		// Promos are switched off while this pane is visible; WillHide turns them back on.
		AdColonyManager.CanShowPromo(false);
	}

	public override void Refresh() {
		base.Refresh();

		foreach (AchievementDisplay d in achievDisplays) {
			d.Refresh();
		}

		rewardToClaim = achievManager.GetTotalUnclaimedReward();

		if (!rewardToClaim.IsEmpty()) {
			ToggleClaimOption(true);
		}
		else {
			ToggleClaimOption(false);
		}

	}

	public void SpawnAllAchievs() {
		achievDisplays = new AchievementDisplay[achievManager.Count];

		int i = 0;
		foreach (Achievement a in achievManager.achievements) {
			AchievementDisplay display = AchievementDisplay.Create(a);

			achievDisplays[i] = display;
			scrollList.AddElement(display.transform, display.GetHeight());

			++i;
		}
		scrollList.RefreshEnd();
	}

	protected override void WillHide()
	{
		base.WillHide ();
		AdColonyManager.CanShowPromo(true);
	}

	public void ToggleClaimOption(bool enable) {
		if (enable) {
			claimGroup.SetActive(true);
		}
		else {
			claimGroup.SetActive(false);
		}
	}

	void ClaimAllRewards() {
		ConfirmClaimAllRewards();
	}

	void ConfirmClaimAllRewards() {
		PlayerData.AddReward(rewardToClaim);
		achievManager.MarkRewardsClaimed();
		Refresh();
	}
}
