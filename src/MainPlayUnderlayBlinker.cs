/*
 * Each frame blends the sprite color between from and to with a sine of time. At rate 8, one full
 * swing takes about 0.79 s.
 */
using UnityEngine;

public class MainPlayUnderlayBlinker : MonoBehaviour {

    public SpriteRenderer sr;

    public Color from;
    public Color to;

    void Awake() {
    }

    void Update() {
        sr.color = Color.Lerp(from, to, Mathf.Sin(Time.time * 8) / 2 + 0.5f);
    }
}
