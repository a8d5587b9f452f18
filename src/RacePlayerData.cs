/// <summary>
/// Pairs a racer's name with the CarParams it races with.
/// </summary>
public class RacePlayerData {
	public string name;
	public CarParams carParams;

	public RacePlayerData(string name, CarParams carParams) {
		this.name = name;
		this.carParams = carParams;
	}
}
