using UnityEngine;

/// <summary>
/// The main menu: play, shop, options and achievements buttons, and the garage with a tile per car.
/// </summary>
public class MainPane : Pane {
	public HorizontalScrollList garage;
	GarageCarDisplay[] cars;

	public override void Init() {
		garage.Init();
		CarData[] datas = DataManager.Instance.carDataManager.cars;
		cars = new GarageCarDisplay[datas.Length];
		for (int i = 0; i < datas.Length; ++i) {
			cars[i] = GarageCarDisplay.Create();
			cars[i].name = "Car" + (i + 1);
			cars[i].repairRenderer.name = "Repair" + (i + 1);
			garage.Add(cars[i].transform);
			cars[i].Load(datas[i], garage);
		}
		base.Init();
	}

	public override void Refresh() {
		foreach (GarageCarDisplay car in cars) {
			car.Refresh();
		}
	}

	protected override void WillShow() {
		base.WillShow();
		Refresh();
	}

	void AchievementsAction() {
		MenuControl.instance.ShowPane(PaneType.Achievements);
	}
}
