public enum CarDetailFlow {
	Garage, Race
}
