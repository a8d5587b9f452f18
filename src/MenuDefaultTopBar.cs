/*
 * Button handlers for the top bar that send back and options requests to the menu controller.
 */
using UnityEngine;

public class MenuDefaultTopBar : MonoBehaviour {
	public TextMesh label;
			
	void BackAction() {
		MenuControl.instance.GoBack();
	}
	
	void OptionsAction() {
		MenuControl.instance.ShowOptions();
	}
}
