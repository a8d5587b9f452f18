/*
 * Models one upgradeable stat. Its value rises by step per level from baseValue and is capped at
 * maxLevel. The price grows with each level, and every upgrade starts a wait measured against
 * DataManager.Now. Display strings show at most one decimal.
 */
using System;

public class DataProperty {
	public string displayName;
	public int level, maxLevel = 5;
	public DateTime upgradeEnd;
	float baseValue, step;
	int priceUnit;

	public DataProperty(string displayName, float baseValue, float step, int priceUnit) {
		this.displayName = displayName;
		this.baseValue = baseValue;
		this.step = step;
		this.priceUnit = priceUnit;
	}

	public float CurrentValue { get { return Value(level); } }
	public float Progress { get { return (float)level / maxLevel; } }
	public float NextProgress { get { return Math.Min(level + 1f, maxLevel) / maxLevel; } }
	/// <summary>
	/// Gives the seconds left until upgradeEnd, never below zero; a default upgradeEnd gives 0.
	/// </summary>
	public float UpgradeDelay { get { return Math.Max(0f, (float)(upgradeEnd - DataManager.Now).TotalSeconds); } }

	float Value(int l) {
		// Levels past maxLevel give the max value, so NextValueString at max repeats the current
		// value.
		return baseValue + step * Math.Min(l, maxLevel);
	}

	public bool IsMaxLevel() {
		return level >= maxLevel;
	}

	public bool HasUpgradeDelay() {
		return UpgradeDelay > 0;
	}

	public Price GetUpgradePrice() {
		// This is the price of the next level: priceUnit 100 at level 2 costs 300.
		return new Price(priceUnit * (level + 1), 0);
	}

	// The caller pays.
	public void Upgrade() {
		level++;
		// The wait follows the new level: reaching level 3 waits 60 seconds.
		upgradeEnd = DataManager.Now.AddSeconds(20 * level);
	}

	public string ValueString(string suffix) {
		return FormatValue(CurrentValue) + suffix;
	}

	public string NextValueString(string suffix) {
		return FormatValue(Value(level + 1)) + suffix;
	}

	public string CurrentToMaxString(string suffix) {
		return FormatValue(CurrentValue) + "/" + FormatValue(Value(maxLevel)) + suffix;
	}

	public string ParamToCurrentString(int param, string suffix) {
		return param + "/" + ValueString(suffix);
	}

	public string ParamToNextString(int param, string suffix) {
		return param + "/" + NextValueString(suffix);
	}

	static string FormatValue(float value) {
		return value.ToString("0.#");
	}
}
