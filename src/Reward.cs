/// <summary>
/// Gold, VIP and exp amounts; Add sums in place, and negative amounts act as costs.
/// </summary>
public class Reward {
	public int Gold, Vip, Exp;

	public Reward(int gold, int vip, int exp) {
		Gold = gold;
		Vip = vip;
		Exp = exp;
	}

	public bool IsEmpty() {
		return Gold == 0 && Vip == 0 && Exp == 0;
	}

	public void Add(Reward reward) {
		Gold += reward.Gold;
		Vip += reward.Vip;
		Exp += reward.Exp;
	}
}
