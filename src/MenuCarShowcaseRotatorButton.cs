/*
 * Touch area that spins the showcase car. A drag sends screen-normalized deltas to the showcase. A
 * short press that stays inside a small deadzone toggles showcase mode on the details pane
 * instead. Awake takes the showcase from the pane, so the pane must be assigned.
 */
using UnityEngine;

public class MenuCarShowcaseRotatorButton : Touchable {

    MenuCarShowcase showcase;
    public CarDetailsPane detailsPane;

    Vector2 lastInput;
    Vector2 movedSincePress;
    float pressedTime;

    bool hasLeftDeadzone = false;
    float deadzoneLength = 10;

    void Awake() {
        showcase = detailsPane.carShowcase;
        // The deadzone is 10 pixels as a fraction of screen height, squared to compare with
        // SqrMagnitude. A height of 1000 gives 0.01, then 0.0001.
        deadzoneLength /= Screen.height;
        deadzoneLength *= deadzoneLength;
    }

    public override void OnTouchDown() {
        showcase.StartRotating();
        lastInput = Input.mousePosition;
        movedSincePress = Vector2.zero;
        pressedTime = Time.time;
        hasLeftDeadzone = false;
    }

    public override void OnTouchDrag() {
        var delta = (Vector2)Input.mousePosition - lastInput;
        lastInput = Input.mousePosition;
        var normalizedDelta = new Vector2(delta.x/Screen.width, delta.y/Screen.height);
        showcase.Rotate(normalizedDelta);
        // The deadzone is measured from the press point, so a slow drag leaves it too.
        movedSincePress += normalizedDelta;
        if (!hasLeftDeadzone && movedSincePress.SqrMagnitude() > deadzoneLength) hasLeftDeadzone = true;
    }

    public override void OnTouchUp() {
        // Counts as a tap only if the press lasted under 0.5 s and never left the deadzone.
        if (!hasLeftDeadzone && Time.time - pressedTime < 0.5f) {
            detailsPane.ToggleShowcaseMode();
        }
        showcase.StopRotating();
    }
}
