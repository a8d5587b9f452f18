/*
 * Shows one car stat as a bar and a text label. The SetForActual overloads draw the current
 * progress. The SetForUpgrade overloads also highlight the segment up to the next level, and
 * SetForMax fills the bar. Every path goes through SetBarProgress, which writes two shader floats
 * on the bar's material, and through SetBarLabel.
 */
using UnityEngine;

public class CarStatBar : MonoBehaviour {

    public CarStatType statType;
    public string suffix;

    public TextMesh barLabel;
    public Renderer bar;

    public int roundPlaces;

    public bool showMax = false;
    public bool disableBar = false;

    public virtual void SetForActual(DataProperty dataProperty) {
        SetBarProgress(dataProperty.Progress);
        // With showMax set, the label shows current against maximum and ignores any passed current
        // value.
        if (showMax) {
            SetBarLabel(dataProperty.CurrentToMaxString(suffix));
        }
        else {
            SetBarLabel(dataProperty.ValueString(suffix));
        }
    }

    public virtual void SetForActual(DataProperty dataProperty, int currentValue) {
        SetBarProgress(dataProperty.Progress);
        if (showMax) {
            SetBarLabel(dataProperty.CurrentToMaxString(suffix));
        }
        else {
            SetBarLabel(dataProperty.ParamToCurrentString(currentValue, suffix));
        }
    }

    public virtual void SetForUpgrade(DataProperty dataProperty) {
        SetBarProgress(dataProperty.Progress, dataProperty.NextProgress);
        SetBarLabel(dataProperty.NextValueString(suffix));
    }

    public virtual void SetForUpgrade(DataProperty dataProperty, int currentValue) {
        SetBarProgress(dataProperty.Progress, dataProperty.NextProgress);
        SetBarLabel(dataProperty.ParamToNextString(currentValue, suffix));
    }
    
    /// <summary>
    /// The upgraded progress of 0 makes the segment length clamp to 0, so the bar is full with no
    /// highlight.
    /// </summary>
    public void SetForMax() {
        SetBarProgress(1f, 0);
        SetBarLabel("Max");
    }
    
    /// <summary>
    /// _Cutoff is the filled end, the larger of the two progresses, and _CutoffLength is the
    /// upgrade segment. For example, progress 0.4 and upgraded 0.6 give cutoff 0.6 and length 0.2.
    /// With the default upgraded 0, the length clamps to 0.
    /// </summary>
    void SetBarProgress(float progress, float upgradedProgress = 0f) {
        Material material = bar.material;
        if (!disableBar) {
            material.SetFloat("_Cutoff", Mathf.Clamp01(Mathf.Max(progress, upgradedProgress)));
            material.SetFloat("_CutoffLength", Mathf.Clamp01(upgradedProgress - progress));
        }
        else {
            material.SetFloat("_Cutoff", 0);
            material.SetFloat("_CutoffLength", 0);
        }
    }

    void SetBarLabel(string labelText) {
        // The label is optional; when it is not assigned, only the bar changes.
        if (barLabel) barLabel.text = labelText;
    }
    
    public void Show() {
        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }
}
