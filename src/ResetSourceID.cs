/// <summary>
/// An enum of two values, Track and Watcher, numbered 0 and 1.
/// </summary>
public enum ResetSourceID
{
	Track,
	Watcher
}
