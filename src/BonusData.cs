/*
 * Keeps the current player and their bonuses in static state shared by every caller. SetPlayer
 * turns the player's percentage bonuses into fractions and clears the bonus list, so it must come
 * before AddBonus, which raises the matching value and records the bonus.
 */
using System;
using System.Collections.Generic;

public class BonusData
{
	private static List<Bonus> mBonuses = new List<Bonus>();

	public static double TimingBonus { get; private set; }
	public static double AngleBonus { get; private set; }
	/// <summary>
	/// A bonus of 0.3 gives 0.5; 0.6 or more fills the bar, reaching about 1.67 at the 1.0 cap.
	/// </summary>
	public static float PowerBarValue { get { return (float)TimingBonus / 0.6f; } }
	public static float PrecisionBarValue { get { return (float)AngleBonus / 0.6f; } }
	public static float BonusForm { get; private set; }
	
	public static Player CurrentPlayer { get; private set; }

	public static void AddBonus(Bonus bonus) {
		Increase(bonus.mBonusType, bonus.mAmount);
		mBonuses.Add(bonus);
	}
	
	public static void SetForm(float form) {
		BonusForm = form;
	}
	
	public static void SetPlayer(Player player) {
		CurrentPlayer = player;
		TimingBonus = CurrentPlayer.mTimingBonus / 100f;
		AngleBonus = CurrentPlayer.mAngleBonus / 100f;
		mBonuses.Clear();
	}
	
	public static string[] GetBonusIDs() {
		string[] ids = new string[mBonuses.Count];
		for (int i = 0; i < ids.Length; ++i) {
			ids[i] = mBonuses[i].mBonusGUID;
		}
		return ids;
	}

	private static void Increase(BonusType bonus, double amount) {
		switch (bonus) {
			// Each value is capped at 1.0; other bonus types change neither value but AddBonus
			// still records them.
			case BonusType.Timing: TimingBonus = Math.Min(1.0, TimingBonus + amount); break;
			case BonusType.Angle: AngleBonus = Math.Min(1.0, AngleBonus + amount); break;
		}
	}
	
	public static bool HasBonus(BonusItemName bonus) {
		for (int i = 0; i < mBonuses.Count; ++i) {
			if (mBonuses[i].mBonusName == bonus) return true;
		}
		return false;
	}
}
