/*
 * Upgrade window for one car. Show(CarData) stores the car, fills five upgrade groups from its hit
 * point, drive and nitro properties, and then opens the window. Refresh, HPUpgradeFinished and
 * SaveCar all read that stored data, so Show must run before any of them. Hiding the window while
 * it is active tells the owning details pane.
 */
using UnityEngine;

public class CarDetailsUpgradeWindow : Window {

    public CarDetailsPane control;

    CarData data;

    public CarDetailsUpgradeGroup hitPointsGroup;
    public CarDetailsUpgradeGroup accelerationGroup;
    public CarDetailsUpgradeGroup maxSpeedGroup;
    public CarDetailsUpgradeGroup nitroSpeedGroup;
    public CarDetailsUpgradeGroup nitroTanksGroup;
	
    public void Show(CarData carData) {
        data = carData;

        // Only the hit point group also gets the remaining player hitpoints. Refresh passes that
        // value again because it can change, for example after HPUpgradeFinished sets it to the
        // maximum.
        hitPointsGroup.Set(data.hitPoints, data.RemainingPlayerHitpoints);
        accelerationGroup.Set(data.dtData.accelTime);
        maxSpeedGroup.Set(data.dtData.maxSpeed);
        nitroSpeedGroup.Set(data.nitroData.maxSpeed);
        nitroTanksGroup.Set(data.nitroData.tanks);
        
        Show();
    }

    public void Refresh() {
        hitPointsGroup.Refresh(data.RemainingPlayerHitpoints);
        accelerationGroup.Refresh();
        maxSpeedGroup.Refresh();
        nitroSpeedGroup.Refresh();
        nitroTanksGroup.Refresh();
    }

    public void HPUpgradeFinished() {
        data.SetPlayerHPToMax();
        Refresh();
    }
    
    public void SaveCar() {
        data.ForceCheckAchievs();
        data.Save(true);
    }
    
	void CloseAction () {
        Hide();
	}

    public override void Hide()
    {
        // The pane is notified only when the window is actually active, so calling Hide on an
        // already hidden window does not repeat the callback.
        if (IsActive())
        {
            control.UpgradeWindowHidden();
        }        
        base.Hide();        
    }
}
