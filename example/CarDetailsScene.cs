using UnityEngine;

/// <summary>
/// The car details part of the menu scene, added after the Builder has filled the pane.
/// </summary>
public static class CarDetailsScene {
	public static void Decorate(CarDetailsPane pane) {
		CarDetailsButtons b = pane.buttons;
		Builder.MakeButton(b.repairButton, "CarRepairButton", "RepairAction");
		Builder.MakeButton(b.skipButton, "CarSkipButton", "SkipAction");
		Builder.MakeButton(b.unlockButton, "CarUnlockButton", "UnlockAction");
		Builder.MakeButton(b.buyButton, "CarBuyButton", "BuyAction");
		Builder.MakeButton(b.resprayButton, "CarResprayButton", "ResprayAction");
		Builder.MakeButton(b.upgradesButton, "CarUpgradesButton", "UpgradesAction");
		Builder.MakeButton(b.playButton, "CarPlayButton", "PlayAction");
		Builder.Btn(pane.sideArrows.transform, "CarNextArrow", "CycleCarNextAction");
		Builder.Btn(pane.sideArrows.transform, "CarPrevArrow", "CycleCarPrevAction");
		Builder.Make<MenuCarShowcaseRotatorButton>("CarView", pane.transform);
		pane.newCarLabel.label.AddComponent<TextMesh>().text = "NEW CAR!";

		MenuCarShowcase showcase = pane.carShowcase;
		showcase.cars = new MenuCar[10];
		for (int i = 0; i < showcase.cars.Length; i++) {
			MenuCar car = Builder.Make<MenuCar>("MenuCar" + (i + 1), showcase.rotator);
			car.model = (CarModel)i;
			car.materialsWithColor = new Material[] { new Material() };
			car.gameObject.SetActive(false);
			showcase.cars[i] = car;
		}
		showcase.cam.gameObject.AddComponent<Animator>();
		showcase.cam.gameObject.AddComponent<MenuCarShowcaseCameraCallback>();

		CarDetailsUpgradeWindow w = pane.upgradeWindow;
		CarDetailsUpgradeGroup[] groups = { w.hitPointsGroup, w.accelerationGroup, w.maxSpeedGroup, w.nitroSpeedGroup, w.nitroTanksGroup };
		string[] names = { "HitPoints", "Acceleration", "MaxSpeed", "NitroSpeed", "NitroTanks" };
		for (int i = 0; i < groups.Length; i++) {
			Builder.MakeButton(groups[i].upgradeButton, "Upgrade" + names[i] + "Button", "UpgradeAction");
		}
		Builder.Btn(w.transform, "UpgradeCloseButton", "CloseAction");
	}
}
