/*
 * Shows the rewards of one goal step. Create spawns the prefab, stores the step and calls Refresh.
 * Refresh writes the gold, VIP and experience amounts and passes completion and trophy to two
 * virtual setters that subclasses can replace. Refresh needs the step, so items should come from
 * Create.
 */
using UnityEngine;

public class MapRewardDisplay : MonoBehaviour {

    protected const string prefabPath = "Prefabs/MapRewardDisplay";
    Goal.GoalStep step;

    public SpriteRenderer statusIcon;
    public SpriteRenderer icon;
    public TextMesh goldRewardDisplay;
    public TextMesh vipRewardDisplay;
    public TextMesh expRewardDisplay;

    public static MapRewardDisplay Create(Goal.GoalStep step) {
        MapRewardDisplay ret = CreationHelper.Spawn<MapRewardDisplay>(prefabPath, new Vector3());
        ret.step = step;
        ret.Refresh();
        return ret;
    }

    protected virtual void SetStatusDisplay(bool done) {
        // A completed step shows a green light, and an open step shows a red one.
        statusIcon.sprite = done ? SpriteManager.Instance.menuLightGreen : SpriteManager.Instance.menuLightRed;
    }

    protected virtual void SetTrophyDisplay(GoalTrophy trophy) {
        icon.sprite = SpriteManager.Instance.GetTrophyIcon(trophy);
    }

    public void Refresh() {
        goldRewardDisplay.text = step.reward.Gold.ToString();
        vipRewardDisplay.text = step.reward.Vip.ToString();
        expRewardDisplay.text = step.reward.Exp.ToString();
        SetStatusDisplay(step.completed);
        SetTrophyDisplay(step.trophy);
    }
}
