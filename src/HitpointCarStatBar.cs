/*
 * The override only calls the base, so this bar draws exactly like CarStatBar.
 */
using UnityEngine;

public class HitpointCarStatBar : CarStatBar {

    public override void SetForActual(DataProperty dataProperty, int currentValue) {
        base.SetForActual(dataProperty, currentValue);
    }
}
