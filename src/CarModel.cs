/// <summary>
/// The ten car models, Car1 to Car10, as stored in CarParams.model.
/// </summary>
public enum CarModel {
	Car1, Car2, Car3, Car4, Car5, Car6, Car7, Car8, Car9, Car10
}
