using UnityEngine;

/// <summary>
/// The car price display with the repair time added.
/// </summary>
public class CarDetailsPrice : CarPriceDisplay {

    public TextMesh timeDisplay;

    public void SetPrice(string label, Price price) {
        Set(label, price);
        timeDisplay.gameObject.SetActive(false);
    }

    public void SetPriceAndTime(string label, Price price, float time) {
        Set(label, price);
        timeDisplay.gameObject.SetActive(true);
        timeDisplay.text = CarDetailsLock.TimeString(time);
    }
}
