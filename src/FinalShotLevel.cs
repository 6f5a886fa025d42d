/// <summary>
/// One value per FootballHandler.mFinalShotFXs entry, in the same order.
/// </summary>
public enum FinalShotLevel { Normal, Good, Great, Super }
