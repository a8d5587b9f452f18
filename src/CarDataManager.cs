using UnityEngine;

public class CarDataManager {
	const string prefsKey = "Cars";
	public CarData[] cars = new CarData[10];
	int chosen;

	public CarDataManager() {
		for (int i = 0; i < cars.Length; i++) {
			GameObject go = new GameObject("CarData" + (i + 1));
			go.transform.parent = PersistentAnchor.Get();
			cars[i] = go.AddComponent<CarData>();
			cars[i].Init(i);
		}
		LoadFromString(PlayerPrefs.GetString(prefsKey, ""));
	}

	public CarData LastChosen {
		get { return cars[chosen]; }
		set {
			chosen = value.index;
			Save(true);
		}
	}

	public CarData ChooseNext() {
		return Choose(1, false);
	}

	public CarData ChoosePrevious() {
		return Choose(-1, false);
	}

	public CarData ChooseNextOwned() {
		return Choose(1, true);
	}

	public CarData ChoosePreviousOwned() {
		return Choose(-1, true);
	}

	CarData Choose(int step, bool owned) {
		int i = chosen;
		do i = (i + step + cars.Length) % cars.Length; while (owned && !cars[i].IsOwned && i != chosen);
		return LastChosen = cars[i];
	}

	public CarData GetCar(int level) {
		return cars[Mathf.Clamp(level - 1, 0, cars.Length - 1)];
	}

	public void UnlockCarsByLevel(int level) {
		foreach (CarData car in cars) {
			if (car.CanAutoUnlock(level)) {
				car.Unlock();
				LastChosen = car;
			}
		}
	}

	public string GetSaveString() {
		string s = chosen.ToString();
		foreach (CarData car in cars) s += ";" + car.GetSaveString();
		return s;
	}

	public void LoadFromString(string save) {
		string[] v = save.Split(';');
		bool saved = v.Length == cars.Length + 1;
		chosen = saved ? int.Parse(v[0]) : 0;
		for (int i = 0; i < cars.Length; i++) cars[i].Load(saved ? v[i + 1] : "");
		Save(true);
	}

	public void Save(bool flush) {
		PlayerPrefs.SetString(prefsKey, GetSaveString());
		if (flush) PlayerPrefs.Save();
	}
}
