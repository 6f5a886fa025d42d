/// <summary>
/// The two bonus kinds, matching a player's timing and angle bonuses.
/// </summary>
public enum BonusType { Timing, Angle }
