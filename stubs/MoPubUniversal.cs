// Stands in for the MoPub interstitial-ads plug-in: a request makes that ad ready at once, showing a ready ad
// closes it at once (InterstitialClosedEvent). Nothing is shown and no network is used.
using System;
using System.Collections.Generic;

namespace Common {
	public static class MoPubUniversal {
		public static event Action InterstitialClosedEvent;
		public static event Action InterstitialReceiveFailedEvent;
		/// <summary>
		/// For tests: the next request fails instead.
		/// </summary>
		public static bool failNextRequest;
		public static List<string> shown = new List<string>();
		static List<string> ready = new List<string>();

		public static void Init() {
		}

		public static void RequestInterstitial(string adUnitId) {
			if (!failNextRequest) {
				if (!ready.Contains(adUnitId)) ready.Add(adUnitId);
			} else {
				failNextRequest = false;
				if (InterstitialReceiveFailedEvent != null) InterstitialReceiveFailedEvent();
			}
		}

		public static bool IsInterstitialReady(string adUnitId) {
			return ready.Contains(adUnitId);
		}

		public static void ShowInterstitial(string adUnitId) {
			if (ready.Remove(adUnitId)) {
				shown.Add(adUnitId);
				if (InterstitialClosedEvent != null) InterstitialClosedEvent();
			}
		}
	}
}
