using UnityEngine;

/// <summary>
/// The straight stand-in track: laps of the map's length, checkpoints spaced evenly on each lap, places by
/// distance covered. An Elimination race puts the last racer out each time the leader ends a lap (but the last);
/// a Checkpoints race is the player alone, reaching each checkpoint within its time.
/// </summary>
public class TrackController : MonoBehaviour
{
	public static TrackController instance;
	public int checkpointsPerLap = 4;
	public int lapCount, racerCount;
	/// <summary>
	/// Checkpoints race: checkpoints reached and the time left to reach the next.
	/// </summary>
	public int reached;
	public float timeLeft;
	public bool running;
	public Car[] cars;
	float length, spacing, checkpointTime;
	GameMode mode;
	int finished, lapsEnded;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Modes come in pairs with the four base modes (Classic, Duel, Checkpoints, Elimination), so % 4 gives the rules.
	/// A checkpoint's time is its stretch at the map's opponent speed and 3 s more for a start from a stop (half the
	/// slowest car's 6 s acceleration time).
	/// </summary>
	public void Init(MapData map)
	{
		mode = (GameMode)((int)map.parent.mode % 4);
		lapCount = map.laps;
		length = map.length;
		spacing = length / checkpointsPerLap;
		racerCount = mode == GameMode.Checkpoints ? 1 : mode == GameMode.Duel ? 2 : map.mapAIData.opponentCount + 1;
		checkpointTime = timeLeft = spacing / map.mapAIData.opponentSpeed + 3f;
	}

	public bool ShouldShowLaps()
	{
		return lapCount > 1;
	}

	public bool IsCheckpointRace()
	{
		return mode == GameMode.Checkpoints;
	}

	public int GetTotalCheckpoints()
	{
		return lapCount * checkpointsPerLap;
	}

	/// <summary>
	/// 0-based: finished and eliminated racers keep their place; the others follow the finishers by distance.
	/// </summary>
	public int GetRacerPosition(int id)
	{
		Car c = cars[id];
		if (c.place >= 0)
			return c.place;
		int p = finished;
		foreach (Car o in cars)
			if (o.place < 0 && (o.distance > c.distance || o.distance == c.distance && o.id < c.id))
				p++;
		return p;
	}

	public int GetRacerDisplayLap(int id)
	{
		return Mathf.Min((int)(cars[id].distance / length) + 1, lapCount);
	}

	public float GetProgress(int id)
	{
		return cars[id].distance / (length * lapCount);
	}

	/// <summary>
	/// Metres the leader has left to the lap end of the next elimination; 0 when none is to come.
	/// </summary>
	public float ToNextElimination()
	{
		if (mode != GameMode.Elimination || lapsEnded >= lapCount - 1)
			return 0;
		float lead = 0;
		foreach (Car c in cars)
			lead = Mathf.Max(lead, c.distance);
		return (lapsEnded + 1) * length - lead;
	}

	/// <summary>
	/// A car put back on a checkpoint counts as on it, whatever the rounding.
	/// </summary>
	int LastCheckpoint(int id)
	{
		return (int)(cars[id].distance / spacing + 0.0001f);
	}

	public void ResetCar(int id)
	{
		if (cars[id].place < 0)
			cars[id].Stop(LastCheckpoint(id) * spacing);
	}

	void Update()
	{
		if (!running)
			return;
		float dt = Time.deltaTime;
		foreach (Car c in cars) {
			if (c.place < 0) {
				c.Move(dt);
				if (c.distance >= length * lapCount) {
					c.Stop(length * lapCount);
					PutOut(c, finished++, null);
				}
			}
		}
		if (mode == GameMode.Elimination && lapsEnded < lapCount - 1 && ToNextElimination() <= 0) {
			lapsEnded++;
			Car last = null;
			foreach (Car c in cars)
				if (c.place < 0 && (!last || GetRacerPosition(c.id) > GetRacerPosition(last.id)))
					last = c;
			if (last && GetRacerPosition(last.id) > finished) {
				PutOut(last, GetRacerPosition(last.id), "Eliminated");
				PlayerHUD.instance.RacerEliminated(last.id);
			}
		}
		if (mode == GameMode.Checkpoints && cars[0].place < 0) {
			if (LastCheckpoint(0) > reached) {
				reached = LastCheckpoint(0);
				timeLeft = checkpointTime;
			} else if ((timeLeft -= dt) <= 0) {
				// Alone on the track, the player is placed by the checkpoints missed.
				timeLeft = 0;
				PutOut(cars[0], GetTotalCheckpoints() - reached, "Time out");
			}
		}
	}

	void PutOut(Car c, int place, string text)
	{
		c.place = place;
		if (c.id == 0)
			GameController.instance.PlayerOut(place, text);
	}
}
