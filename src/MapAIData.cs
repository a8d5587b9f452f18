/// <summary>
/// Per-map difficulty hints and opponent settings, which MapData fills in.
/// </summary>
public class MapAIData {
	public int recommendedLevel, recommendedUpgradeCount, opponentCount;
	public float opponentSpeed;
}
