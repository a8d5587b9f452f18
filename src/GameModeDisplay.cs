/*
 * Scroll-list item for one game mode, spawned from a prefab by Create. Load stores the mode data
 * and the pane, wires the buttons, picks the picture by mode and records the percent bar's scale,
 * and Refresh then builds the display from the data. A locked mode is grayed with a lock icon. It
 * either shows an unlock price under a completion lock, or it is unlocked at once if it already
 * can be. An unlocked mode shows its completion, and any existing lock overlay is animated away
 * with a bounce and a button shine.
 */
using UnityEngine;

public class GameModeDisplay : ScrollListItem {

    const string prefabName = "Prefabs/ModeDisplay";
    const string lockPrefabName = "Prefabs/ModeLock";
    const string completionLockPrefabName = "Prefabs/ModeCompletionLock";

    GameModeData data;
    GameModePane pane;

    public SpriteRenderer picRenderer;
    Sprite pic;
    public TextMesh modeNameDisplay;

    public SpriteRenderer iconDisplay;

    public GameObject statusGroup;
    public TextMesh percentDisplay;
    public Transform percentBar;
    public GameObject percentBarUnderlay;
    /// <summary>
    /// Scale of the percent bar when loaded. Refresh scales x from it, so Load must run before
    /// Refresh.
    /// </summary>
    Vector3 initialSize;

    public GameObject priceGroup;
    public TextMesh priceDisplay;
    public SpriteRenderer priceIconDisplay;

    LockOverlay lockOverlay;

    enum Icon {
        None,
        Locked,
        Ready,
    }

    public static GameModeDisplay Create() {
        return CreationHelper.Spawn<GameModeDisplay>(prefabName, new Vector3());
    }

    /// <summary>
    /// With refresh false, the display stays unfilled until the caller runs Refresh, but
    /// initialSize is still recorded here.
    /// </summary>
    public void Load(GameModePane pane, GameModeData gameModeData, HorizontalScrollList scrollList, bool refresh = true) {
        data = gameModeData;
        this.pane = pane;
        InitButtons(scrollList);
        LoadPic();
        initialSize = percentBar.localScale;
        if (refresh) Refresh();
    }

    public void Refresh() {
        modeNameDisplay.text = data.GetDisplayName();

        if (!data.isUnlocked) {
            TogglePicGrayscale(true);
            percentDisplay.gameObject.SetActive(false);
            percentBar.gameObject.SetActive(false);
            percentBarUnderlay.SetActive(false);
            SetIcon(Icon.Locked);
            // If the mode can be unlocked now, it is unlocked and Refresh runs again on the
            // updated data before the pane shows its popup.
            if (!data.CanUnlock()) {
                SetLock();
            }
            else {
                data.Unlock();
                Refresh();

                pane.ShowUnlockedPopup();
            }
        }
        else {
            // For a new mode, SetLock makes sure a lock overlay exists, so the unlock animation
            // below plays. TogglePrice(false) hides the price that SetLock showed.
            if (data.isNew) SetLock();

            percentDisplay.gameObject.SetActive(true);
            percentDisplay.text = data.percentComplete + "%";
            percentBar.gameObject.SetActive(true);
            percentBarUnderlay.SetActive(true);
            // The bar scales from its initial width by completion. For example, 40 percent with an
            // initial x of 2 gives 0.8.
            percentBar.localScale = new Vector3(initialSize.x * (float)data.percentComplete / 100, initialSize.y, initialSize.z);
            TogglePrice(false);
            TogglePicGrayscale(false);
            SetIcon(Icon.Ready);

            // The overlay moves to y 0.44 over 0.5 s and then gets Remove called on it. The item
            // grows to 1.1 times at 0.2 s and shrinks back at 0.31 s, and the buttons shine at
            // 0.25 s.
            if (lockOverlay) {
                iTween.MoveTo(lockOverlay.gameObject, iTween.Hash("y", 0.44f, "time", 0.5f, "oncompletetarget", lockOverlay.gameObject, "oncomplete", "Remove"));
                
				iTween.ScaleTo(gameObject, iTween.Hash("scale", 1.1f * transform.localScale, "time", 0.1f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutSine));
				// localScale is read before either tween starts, so this tween returns to the
				// original scale.
				iTween.ScaleTo(gameObject, iTween.Hash("scale", transform.localScale, "time", 0.1f, "delay", 0.31f, "easetype", iTween.EaseType.easeInSine));
                this.Invoke(ShineButtons, 0.25f);
            }
        }
    }

    /// <summary>
    /// The completion lock is created only once, with the completion needed to unlock. The price
    /// then shows VIP before gold, and if it has neither, the icon and text keep their earlier
    /// values.
    /// </summary>
    void SetLock() {
        if (!lockOverlay) {
            var newLock = CompletionLockOverlay.Create(completionLockPrefabName, transform, new Vector3());
            newLock.SetCompletion(data.previousCompletionToUnlock);
            lockOverlay = newLock;
        }
        TogglePrice(true);
        var price = data.costToUnlock;
        if (price.HasVipPrice()) {
            priceIconDisplay.sprite = SpriteManager.Instance.menuVipLight;
            priceDisplay.text = price.Vip.ToString();
        }
        else if (price.HasGoldPrice()) {
            priceIconDisplay.sprite = SpriteManager.Instance.menuGoldLight;
            priceDisplay.text = price.Gold.ToString();
        }
    }

    void ShineButtons() {
        var buttons = GetComponentsInChildren<ButtonShineAnimation>(true);
        foreach (var button in buttons) {
            button.Shine();
        }
    }

    /// <summary>
    /// The price group and the status group are never shown together.
    /// </summary>
    void TogglePrice(bool enable) {
        priceGroup.SetActive(enable);
        statusGroup.SetActive(!enable);
    }

    void LoadPic() {
        // Classic is the picture for any mode the switch does not list.
        Sprite sprite = SpriteManager.Instance.modePicClassic;
        // Each of four pictures is shared by two modes.
        switch (data.mode) {
            case GameMode.Classic:
            case GameMode.Beginner:
                sprite = SpriteManager.Instance.modePicClassic;
                break;
            case GameMode.Duel:
            case GameMode.Standard:
                sprite = SpriteManager.Instance.modePicDuel;
                break;
            case GameMode.Checkpoints:
            case GameMode.Expert:
                sprite = SpriteManager.Instance.modePicCheckpoints;
                break;
            case GameMode.Elimination:
            case GameMode.Master:
                sprite = SpriteManager.Instance.modePicElimination;
                break;
        }
        picRenderer.sprite = sprite;
    }

    void TogglePicGrayscale(bool enable) {
        picRenderer.material.SetFloat("_GrayscaleFactor", enable?1:0);
    }

    void UnloadPic() {
    }

    void OnDestroy() {
        UnloadPic();
    }

    void ClickedAction() {
        pane.GameModeClicked(data);
    }

    /// <summary>
    /// None hides the icon, and Locked and Ready show the lock sprite or the play sprite.
    /// </summary>
    void SetIcon(Icon icon) {
        switch (icon) {
            case Icon.None:
                iconDisplay.gameObject.SetActive(false);
                break;
            case Icon.Locked:
                iconDisplay.gameObject.SetActive(true);
                iconDisplay.sprite = SpriteManager.Instance.menuIconLockedLight;
                break;
            case Icon.Ready:
                iconDisplay.gameObject.SetActive(true);
                iconDisplay.sprite = SpriteManager.Instance.menuIconPlayLight;
                break;
        }
    }
}
