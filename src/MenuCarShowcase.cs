/*
 * Drives the 3D car showcase in the menu. Show and Hide start a fade that Update advances: the
 * camera viewport slides in from the left or out to the right while an overlay material blends,
 * and the object deactivates once it is hidden. ShowCar activates one of ten cars by model.
 * ToggleShowcaseMode switches between a normal view, where the car auto-spins, and a close-up
 * view, where drag input spins the car with decaying speed. Camera jumps happen at the black
 * midpoint of an iTween overlay fade, or through the animator in new-car mode.
 */
using UnityEngine;

public class MenuCarShowcase : MonoBehaviour {

	/// <summary>
	/// Indexed in CarModel order from Car1 to Car10, so at least ten entries are needed.
	/// </summary>
	public MenuCar[] cars;
	MenuCar currentCar;

    public Transform rotator;
    float currentAngle;
    /// <summary>
    /// The rotator's angles are kept here and written back after each change, and only y is ever
    /// changed.
    /// </summary>
    Vector3 currentRotation;

    public GameObject overlay;
    public Material overlayMaterial;
    Color overlayColorFrom = Color.black;
    Color overlayColorTo = new Color(0, 0, 0, 0);
    /// <summary>
    /// Runs from 0 to 1: it rises while showing and falls while hiding.
    /// </summary>
    float overlayProgress;

    State currentState;

    public Camera cam;
    Rect camRect;
    Animator camAnim;

    /// <summary>
    /// Spin in degrees per second. Drag adds to it, and DoRotation damps it each frame.
    /// </summary>
    float rotationSpeed;
    bool isRotating;
    bool initialized;

    public GameObject cameraAnchor;
    /// <summary>
    /// Stays false in normal mode until the car has eased back to a yaw near 0, and only then does
    /// the idle spin start.
    /// </summary>
    bool normalModeSpinEnabled = false;

    public Transform normalModePoint;
    public Transform showcaseModePoint;
    float normalFov = 38f;
    float showcaseFov = 25f;
    bool isShowcaseMode;
    bool isNewCarMode;

    /// <summary>
    /// Scales the camera anchor's orbit speed. It restarts at 0.5 and climbs to 1 in half a second.
    /// </summary>
    float normalModeSpinSpeedFactor = 1;
    public float idleRotationSpeed = 2;
    public float idleCameraRotationSpeed = 2;

    void Awake() {
        Init();
    }

    void Init() {
        // Runs once. ToggleShowcaseMode also calls it, because it can be called before Awake has
        // run on an inactive object.
        if (!initialized) {
            // Children are scaled toward the aspect ratio but only 30 percent of the way. A raw
            // aspect of 1.3333 gives a ratio of 0.75 and a scale of 0.825, and 1.7777778 gives 1.
            float aspectScale = Mathf.Lerp(Device.ScreenAspectRaw / 1.7777778f, 1, 0.3f);
            foreach (Transform childTransform in transform)
                childTransform.localScale *= aspectScale;

            currentRotation = rotator.localEulerAngles;
            cameraAnchor.transform.SetLocalEulerY(194);
            camRect = cam.rect;
            camAnim = cam.GetComponent<Animator>();
            initialized = true;
        }
    }

    public void Show() {
        gameObject.SetActive(true);
        // The fade starts from black with progress 0, and DoCameraFade ends it through
        // ShowFinished.
        currentState = State.Showing;
        overlayMaterial.color = overlayColorFrom;
        overlay.SetActive(true);
        overlayProgress = 0;
    }

    void ShowFinished() {
        currentState = State.Idle;
        overlay.SetActive(false);
    }

    public void ShowCar(CarModel model) {
        // Models the switch does not list show the first car.
        MenuCar carToShow = cars[0];
        switch (model) {
            case CarModel.Car1:
                carToShow = cars[0]; 
                break;
            case CarModel.Car2:
                carToShow = cars[1];
                break;
            case CarModel.Car3:
                carToShow = cars[2];
                break;
            case CarModel.Car4:
                carToShow = cars[3];
                break;
            case CarModel.Car5:
                carToShow = cars[4];
                break;
            case CarModel.Car6:
                carToShow = cars[5];
                break;       
            case CarModel.Car7:
                carToShow = cars[6];
                break;   
            case CarModel.Car8:
                carToShow = cars[7];
                break;
            case CarModel.Car9:
                carToShow = cars[8];
                break;
            case CarModel.Car10:
                carToShow = cars[9];
                break;  
        }

        // The previous car is hidden, so only one car is active at a time.
        if (currentCar) currentCar.Hide();
        currentCar = carToShow;
        currentCar.Show();
    }

    public void SetColor(Color color) {
        // Needs ShowCar to have run first, because currentCar starts unset.
        currentCar.SetColor(color);
    }

    public void Hide() {
        // DoCameraFade counts progress down from its current value. After a finished show, that
        // takes 0.5 s.
        currentState = State.Hiding;
        overlayMaterial.color = overlayColorTo;
        overlay.SetActive(true);
    }

    void HideFinished() {
        currentState = State.Idle;
        gameObject.SetActive(false);
        // The anchor yaw goes back to 194, the same value Init sets, so the next show starts from
        // the same view.
        cameraAnchor.transform.SetLocalEulerY(194);
    }

    public void ToggleShowcaseMode(bool enable, float time, bool newCarSpin = false) {
        // Stops tweens left from an earlier toggle, so their callbacks cannot fire in the new
        // mode.
        iTween.Stop(cam.gameObject);
        iTween.Stop(gameObject);
        iTween.Stop(overlay);
        Init();
        // The shop is disabled while the close-up mode is on.
        PlayerInfoBar.instance.IsShopAllowed = !enable;
        if (enable) {
            overlay.SetActive(true);
            if (!newCarSpin) {
                // The overlay turns black in half the time, and the callback moves the camera
                // while the screen is black. The second tween starts at 0.666 of the time and
                // clears in one third. With time 1, the screen is black at 0.5 s and clear from
                // 0.666 s to about 1 s.
                iTween.ColorTo(overlay, iTween.Hash("color", new Color(0, 0, 0, 1), "time", time / 2, "oncompletetarget", gameObject, "oncomplete", "OverlayFadeInComplete"));
                iTween.ColorTo(overlay, iTween.Hash("color", new Color(0, 0, 0, 0), "time", time / 3, "delay", time * 0.666f, "oncompletetarget", gameObject, "oncomplete", "DisableOverlay"));
            } else {
                // New-car spin skips the fade and the camera snap. It sets the anchor yaw to 250
                // and lets the animator move the camera.
                cameraAnchor.transform.SetLocalEulerY(250);
            }
            isNewCarMode = newCarSpin;
            isShowcaseMode = true;
            // Drops any drag momentum left from before.
            rotationSpeed = 0;
            
            if (newCarSpin) {
                camAnim.enabled = true;
                camAnim.SetTrigger("Reset");
                camAnim.speed = 1;
            }
            else {
                camAnim.speed = 0;
                camAnim.enabled = false;
            }
        }
        else {
            isShowcaseMode = false;
            camAnim.enabled = false;
            // The camera orbit restarts at half speed and ramps up in DoRotation.
            normalModeSpinSpeedFactor = 0.5f;
            overlay.SetActive(true);
            // Same timing as entering. OverlayFadeOutComplete puts the camera back while the
            // screen is black.
            iTween.ColorTo(overlay, iTween.Hash("color", new Color(0, 0, 0, 1), "time", time / 2, "oncompletetarget", gameObject, "oncomplete", "OverlayFadeOutComplete"));
            iTween.ColorTo(overlay, iTween.Hash("color", new Color(0, 0, 0, 0), "time", time / 3, "delay", time * 0.666f, "oncompletetarget", gameObject, "oncomplete", "DisableOverlay"));
        }
    }

    void DisableOverlay() {
        overlay.SetActive(false);
    }

    void OverlayFadeInComplete() {
        // Runs under the black overlay: the camera moves to the showcase point with the narrower
        // field of view, and the car turns to yaw 96.
        cam.transform.localPosition = showcaseModePoint.localPosition;
        cam.transform.localEulerAngles = showcaseModePoint.localEulerAngles;
        cam.fieldOfView = showcaseFov;
        if (!isNewCarMode) cameraAnchor.transform.SetLocalEulerY(300);
        rotator.transform.SetLocalEulerY(96);
        // currentRotation is updated too, so DoRotation continues from 96 instead of snapping
        // back.
        currentRotation.y = 96;
    }

    void OverlayFadeOutComplete() {
        cam.transform.localPosition = normalModePoint.localPosition;
        cam.transform.localEulerAngles = normalModePoint.localEulerAngles;
        cam.fieldOfView = normalFov;
        cameraAnchor.transform.SetLocalEulerY(194);
        // Turns the idle spin off, so DoRotation first eases the car back toward yaw 0.
        normalModeSpinEnabled = false;
    }

    void ChangeFov(float value) {
        cam.fieldOfView = value;
    }

    public void StartRotating() {
        isRotating = true;
    }

    public void Rotate(Vector2 delta) {
        // The delta is a fraction of the screen. A drag to the right across a tenth of the width
        // subtracts 200 degrees per second.
        rotationSpeed -= delta.x * 2000;
    }

    public void StopRotating() {
        isRotating = false;
    }

    public void StopNewCarMode() {
        isNewCarMode = false;
    }

    void Update() {
        DoRotation();
        DoCameraFade();
    }

    void DoRotation() {
        // New-car mode forces 7 degrees per second every frame, which overrides drag and damping.
        if (isNewCarMode) rotationSpeed = 7;
        if (isShowcaseMode) {
            // Below 0.1 degrees per second, the car stops updating.
            if (Mathf.Abs(rotationSpeed) > 0.1f) {
                currentRotation.y += rotationSpeed * Time.deltaTime;
                rotator.localEulerAngles = currentRotation;
                // The damping is per frame: 0.7 while held and 0.95 when released, so 200 drops to
                // 190 one frame after release.
                rotationSpeed *= isRotating ? 0.7f : 0.95f;
            }
        }
        else {
            if (!normalModeSpinEnabled) {
                // LerpAngle eases the yaw toward 0 at 3 times deltaTime per frame. Within 1
                // degree, the idle spin starts and the orbit speed factor resets to half.
                if (Mathf.Abs(currentRotation.y) > 1) {
                    currentRotation.y = Mathf.LerpAngle(currentRotation.y, 0, Time.deltaTime * 3);
                    rotator.localEulerAngles = currentRotation;
                }
                else {
                    normalModeSpinEnabled = true;
                    normalModeSpinSpeedFactor = 0.5f;
                }
            }
            else {
                // The idle spin is skipped when idleRotationSpeed is 0.001 or less.
                if (idleRotationSpeed > 0.001f) {
                    currentRotation.y += idleRotationSpeed * Time.deltaTime;
                    rotator.localEulerAngles = currentRotation;
                }
            }
            // The factor grows by elapsed time and is capped at 1, so from 0.5 it reaches 1 after
            // 0.5 s.
            normalModeSpinSpeedFactor += Time.deltaTime;
            if (normalModeSpinSpeedFactor > 1) normalModeSpinSpeedFactor = 1;
            // In normal mode the camera anchor keeps orbiting, even while the car eases back.
            cameraAnchor.transform.AddLocalEulerY(idleCameraRotationSpeed * normalModeSpinSpeedFactor * Time.deltaTime);
        }
    }

    void DoCameraFade() {
        if (currentState != State.Idle) {
            if (currentState == State.Showing) {
                // The factor 2 makes each fade last 0.5 s.
                overlayProgress += Time.deltaTime * 2;
                if (overlayProgress > 1) {
                    overlayProgress = 1;
                    ShowFinished();
                }
                // The viewport slides from x -1 to 0, fast at first. Progress 0.5 gives about
                // -0.29.
                camRect.x = easeOutSine(-1, 0, overlayProgress);
            }
            else {
                overlayProgress -= Time.deltaTime * 2;
                if (overlayProgress < 0) {
                    overlayProgress = 0;
                    HideFinished();
                }
                // The viewport slides from x 0 to 1, slow at first, as progress falls. Progress
                // 0.5 gives about 0.29.
                camRect.x = easeInSine(0, 1, 1 - overlayProgress);
            }
            // The overlay is black at progress 0 and clear at 1, in both directions.
            overlayMaterial.color = Color.Lerp(overlayColorFrom, overlayColorTo, overlayProgress);
            cam.rect = camRect;
        }
    }

    /// <summary>
    /// Takes value in 0..1.
    /// </summary>
    float easeOutSine(float start, float end, float value) {
        // Fast at first: value 0.5 gives about 71 percent of the way.
        end -= start;
        return end * Mathf.Sin(value * (Mathf.PI * 0.5f)) + start;
    }

    /// <summary>
    /// Maps value 0 to 1 onto start to end, slow at first: value 0.5 gives about 29 percent of the
    /// way.
    /// </summary>
    float easeInSine(float start, float end, float value) {
        end -= start;
        return -end * Mathf.Cos(value * (Mathf.PI * 0.5f)) + end + start;
    }

    enum State {
        Idle,
        Showing,
        Hiding,
    }
}
