// Stands in for the AdColony promo-ads plug-in: it only keeps whether promos may show. Nothing is shown.
public static class AdColonyManager {
	public static bool promoAllowed;

	public static void Init() {
		promoAllowed = true;
	}

	public static void CanShowPromo(bool allowed) {
		promoAllowed = allowed;
	}
}
