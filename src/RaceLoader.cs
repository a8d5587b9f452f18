public static class RaceLoader
{
	/// <summary>
	/// Starts loading the Race scene behind the loading cover and returns; the scene plays RaceData.current.
	/// </summary>
	public static void LoadCurrentRace()
	{
		Loader.Show("Race");
	}
}
