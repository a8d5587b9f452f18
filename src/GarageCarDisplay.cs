/*
 * Scroll-list item for one car in the garage, spawned from a prefab. Load stores the car, wires
 * the buttons, creates a hidden time-lock overlay once, sets the car picture and refreshes.
 * Refresh updates the car data and decides whether the car can be chosen. An owned car that is
 * repairing or upgrading gets a countdown, an orange light and a timed Refresh, and otherwise it
 * is ready. A car that is not owned stays choosable but shows a locked status.
 */
using UnityEngine;

public class GarageCarDisplay : ScrollListItem {

    const string prefabPath = "Prefabs/CarDisplay";
    const string lockPrefabPath = "Prefabs/CarTimeLock";
    CarData data;
    public TextMesh carNameDisplay;
    public TextMesh hitPointDisplay;
    public SpriteRenderer picRenderer;
    public SpriteRenderer statusRenderer;
    public SpriteRenderer repairRenderer;
    public TimeLockOverlay lockOverlay;
    bool canBeChosen;

    Sprite pic;

    public static GarageCarDisplay Create() {
        return CreationHelper.Spawn<GarageCarDisplay>(prefabPath, new Vector3());
    }

    public void Load(CarData data, HorizontalScrollList scrollList) {
        this.data = data;
        InitButtons(scrollList);
        if (!lockOverlay) {
            lockOverlay = TimeLockOverlay.Create(lockPrefabPath, transform, new Vector3());
            lockOverlay.Hide();
        }
        LoadPic();
        Refresh();
    }

    public void Refresh() {
        data.Refresh(true);
        carNameDisplay.text = data.displayName;
        // Shows remaining against current maximum hit points, for example 40/100.
        hitPointDisplay.text = data.RemainingPlayerHitpoints + "/" + data.hitPoints.CurrentValue;

        if (data.IsOwned) {
            repairRenderer.sprite = data.CanRepair() ? SpriteManager.Instance.menuSquareButtonGreen : SpriteManager.Instance.menuSquareButtonGray;
            // A repair delay is checked before an upgrade delay, so only one countdown shows.
            if (data.HasRepairDelay()) {  
                canBeChosen = false;
                lockOverlay.label.text = "Repairing";
                lockOverlay.Countdown(data.RepairDelay);
                // The overlay countdown and the timed Refresh use the same delay, so the car is
                // re-evaluated when the countdown ends.
                this.Invoke(CountdownFinished, data.RepairDelay);
                SetStatus(CarReadyStatus.NotReady);
            }
            else if (data.HasUpgradeDelay()) {
                canBeChosen = false;
                lockOverlay.label.text = "Upgrading";
                lockOverlay.Countdown(data.LongestUpgradeDelay);
                this.Invoke(CountdownFinished, data.LongestUpgradeDelay);
                SetStatus(CarReadyStatus.NotReady);
            }
            else {
                canBeChosen = true;
                lockOverlay.Hide();
                SetStatus(CarReadyStatus.Ready);
            }
        }
        else {
            // A car that is not owned can still be chosen, so its details can open even though its
            // status is locked.
            canBeChosen = true;
            lockOverlay.Hide();
            SetStatus(CarReadyStatus.Locked);
            repairRenderer.sprite = SpriteManager.Instance.menuSquareButtonGray;
        }

        // The picture is gray exactly when the car cannot be chosen.
        TogglePicGrayscale(!canBeChosen);
    }

    void LoadPic() {
        picRenderer.sprite = SpriteManager.Instance.GetCarSprite(data.model);
    }

    void TogglePicGrayscale(bool enable) {
        picRenderer.material.SetFloat("_GrayscaleFactor", enable ? 1 : 0);
    }

    void UnloadPic() {
    }

    void CountdownFinished() {
        Refresh();
    }

    void SetStatus(CarReadyStatus status) {
        // The locked dark icon covers Locked and any status the switch does not list.
        Sprite icon = SpriteManager.Instance.menuIconLockedDark;
        switch (status) {
            case CarReadyStatus.Ready:
                icon = SpriteManager.Instance.menuLightGreen;
                break;
            case CarReadyStatus.NotReady:
                icon = SpriteManager.Instance.menuLightOrange;
                break;
            case CarReadyStatus.Error:
                icon = SpriteManager.Instance.menuLightRed;
                break;
        }
        statusRenderer.sprite = icon;
    }

    public void TryToChoose() {
        // Details open only for a choosable car, and PressedAction routes presses here.
        if (canBeChosen) {
            MenuControl.instance.ShowCarDetails(data);
        }
    }

    void RepairAction() {
        // A repair starts only when CanRepair allows it, and Refresh then shows any repair delay
        // it created.
        if (data.CanRepair()) {
            data.StartRepair();
            Refresh();
        }
    }

    void PressedAction() {
        TryToChoose();
    }

    void OnDestroy() {
        UnloadPic();
    }
}
