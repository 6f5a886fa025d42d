/*
 * Turns a run of rated results into a combo value using three streaks with rising entry levels:
 * Good, Impressive and Perfect. Each result adds to every streak whose level it reaches, and a
 * result below a streak's level banks that streak's points and empties it. The combo value is the
 * fraction kept by a soft reset plus 0.25 times the square root of banked and running streak
 * points. Reset must run before AddResult, because it creates the streaks.
 */
using System;
using UnityEngine;

public class ComboCalculator {
	private const double _power = 0.5;
	private const double _factor = 0.25;
	private const double _base = 0;

	private static double mPrevValue = 0;
	private static double _gainedPts;
	private static Streak _perfectStreak;
	private static Streak _excellentStreak;
	private static Streak _goodStreak;

	public static double ComboValue { get; private set; }
	public static float CloseToStreak { get; private set; }

	#region static
	public static void AddResult(ResultRating result) {
		// A Perfect-or-better result also passes the two lower checks, so the good streak counts
		// it three times, as perfect, excellent and good.
		if (result >= ResultRating.Perfect) {
			_perfectStreak.PerfectCount++;
			_excellentStreak.PerfectCount++;
			_goodStreak.PerfectCount++;
		}
		else {
			_gainedPts += _perfectStreak.GetPtsValue();
			_perfectStreak.Reset();
		}
		
		if (result >= ResultRating.Impressive) {
			_excellentStreak.ExcellentCount++;
			_goodStreak.ExcellentCount++;
		}
		else {
			_gainedPts += _excellentStreak.GetPtsValue();
			_excellentStreak.Reset();
		}
		
		if (result >= ResultRating.Good) {
			_goodStreak.GoodCount++;
			// Three good results in a row raise this from 0 to 1.02; any result below Good clears
			// it.
			if( CloseToStreak < 1 )
				CloseToStreak += 0.34f;
		}
		else {
			_gainedPts += _goodStreak.GetPtsValue();
			_goodStreak.Reset();
			CloseToStreak = 0;
		}
		
		ComboValue = GetPoints();
	}

	private static double GetPoints() {
		double pts = _gainedPts;
		pts += _goodStreak.GetPtsValue();
		pts += _excellentStreak.GetPtsValue();
		pts += _perfectStreak.GetPtsValue();
		return mPrevValue + _factor * Math.Pow(pts, _power);
	}
	
	public static double GetCurrentStreakScore() {
		double streakScore = _base;
		streakScore += _goodStreak.GetPtsValue();
		streakScore += _excellentStreak.GetPtsValue();
		streakScore += _perfectStreak.GetPtsValue();
		return _base + _factor * Math.Pow(streakScore, _power);
	}
	
	public static void Reset(bool softReset) {
		CloseToStreak = 0f;
		
		if( softReset )
		{
			double val = GetPoints();
			// A soft reset keeps only the fraction: 3.7 becomes 0.7, so the next combo starts
			// part-way to its first whole point.
			mPrevValue = val - Mathf.FloorToInt((float)(val));
		}
		else
		{
			mPrevValue = 0;
		}
		_gainedPts = 0;
		if (_perfectStreak == null) {
			_perfectStreak = new Streak(16, 16, 8, 4);
			_excellentStreak = new Streak(8, 16, 8, 4);
			_goodStreak = new Streak(4, 16, 8, 4);
		}
		_perfectStreak.Reset();
		_excellentStreak.Reset();
		_goodStreak.Reset();
		ComboValue = GetPoints();
	}
	#endregion
	
	#region streak
	public class Streak {
		private double _typeBonus;
		private double _perfectBonus;
		private double _excellentBonus;
		private double _goodBonus;
		
		public Streak(double typeBonus, double perfectBonus, double excellentBonus, double goodBonus) {
			_typeBonus = typeBonus;
			_perfectBonus = perfectBonus;
			_excellentBonus = excellentBonus;
			_goodBonus = goodBonus;
		}

		public void Reset() {
			PerfectCount = 0;
			ExcellentCount = 0;
			GoodCount = 0;
		}

		public double GetPtsValue() {
			int num = Math.Max(Math.Max(PerfectCount, ExcellentCount), GoodCount);
			// A streak pays nothing until one count reaches 3. Three good results in the good
			// streak give (3*4)*3*4 = 144, which GetPoints turns into 0.25 * sqrt(144) = 3.
			if (num < 3) return 0;
			return (PerfectCount * _perfectBonus + ExcellentCount * _excellentBonus + GoodCount * _goodBonus) * num * _typeBonus;
		}

		public int PerfectCount { get; set; }
		public int ExcellentCount { get; set; }
		public int GoodCount { get; set; }
	}
	#endregion
}
