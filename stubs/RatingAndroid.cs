// Stands in for the Android store-rating plug-in: it records that it was asked and with what store or link, and
// shows nothing. The user's answer (AnswerRated, AnswerButton) goes by name to the object named by SetCallbackName.
using UnityEngine;

public static class RatingAndroid {
	public static string callbackName, shopType, productId, link;
	public static int asked;

	public static void SetCallbackName(string name) {
		callbackName = name;
	}

	public static bool Show(string shop, string samsungProductID) {
		asked++;
		shopType = shop;
		productId = samsungProductID;
		return true;
	}

	public static bool ShowWithManualLink(string url) {
		asked++;
		link = url;
		return true;
	}

	public static void AnswerRated() {
		GameObject.Find(callbackName).SendMessage("AppRated");
	}

	public static void AnswerButton(string label) {
		GameObject.Find(callbackName).SendMessage("ButtonPressed", label);
	}
}
