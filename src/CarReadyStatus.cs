/// <summary>
/// The result of checking whether a car can race, with a separate error case.
/// </summary>
public enum CarReadyStatus {
	Ready, NotReady, Locked, Error
}
