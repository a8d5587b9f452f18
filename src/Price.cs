/// <summary>
/// A cost in gold and VIP; a zero or negative amount counts as no price.
/// </summary>
public class Price {
	public int Gold, Vip;

	public Price(int gold, int vip) {
		Gold = gold;
		Vip = vip;
	}

	public bool HasNoPrices() {
		return !HasGoldPrice() && !HasVipPrice();
	}

	public bool HasVipPrice() {
		return Vip > 0;
	}

	public bool HasGoldPrice() {
		return Gold > 0;
	}
}
