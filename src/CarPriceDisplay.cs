/*
 * Price line in a scroll list: Set makes the item visible and prints its label and only the VIP
 * part of the price, and Hide turns it off.
 */
using UnityEngine;

public class CarPriceDisplay : ScrollListItem {

    public TextMesh priceDisplay;
    public TextMesh priceLabel;

    public void Set(string label, Price price) {
        gameObject.SetActive(true);
        priceLabel.text = label;
        priceDisplay.text = price.Vip.ToString();
    }

    public void Hide() {
        gameObject.SetActive(false);
    }
}
