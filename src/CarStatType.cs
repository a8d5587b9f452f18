/// <summary>
/// The five car stats, from hit points to nitro amount.
/// </summary>
public enum CarStatType {
	HitPoints, Acceleration, MaxSpeed, NitroSpeed, NitroAmount
}
