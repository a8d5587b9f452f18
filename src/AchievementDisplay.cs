using UnityEngine;

/// <summary>
/// One achievement: name, description, progress and reward.
/// </summary>
public class AchievementDisplay : MonoBehaviour {

    const string prefabPath = "Prefabs/AchievementDisplay";
    Achievement data;

    public TextMesh nameDisplay;
    public TextMesh descriptionDisplay;
    public TextMesh progressDisplay;
    public TextMesh rewardDisplay;

    public static AchievementDisplay Create(Achievement achievement) {
        AchievementDisplay ret = CreationHelper.Spawn<AchievementDisplay>(prefabPath, new Vector3());
        ret.data = achievement;
        ret.Refresh();
        return ret;
    }

    public void Refresh() {
        nameDisplay.text = data.displayName;
        descriptionDisplay.text = data.description;
        progressDisplay.text = data.claimed ? "Claimed" : data.IsCompleted() ? "Completed" : data.progress + "/" + data.target;
        rewardDisplay.text = PopupManager.RewardText(data.reward);
    }

    public float GetHeight() {
        return 0.6f;
    }
}
