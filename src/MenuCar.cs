/*
 * One car model in the menu showcase, shown or hidden by activating its object. SetColor writes
 * the color to each listed material, so anything using those materials changes with it.
 */
using UnityEngine;

public class MenuCar : MonoBehaviour {

    public CarModel model;

    public Material[] materialsWithColor;

    public void Show() {
        gameObject.SetActive(true);
    }

    public void SetColor(Color color) {
        foreach (Material material in materialsWithColor) {
            material.color = color;
        }
    }
    
    public void Hide() {
        gameObject.SetActive(false);
    }
}
