/// <summary>
/// Inspector data of one player. The bonuses are percentages; the bars show them on BonusData's
/// scale, where 60 percent fills a bar.
/// </summary>
[System.Serializable]
public class Player
{
	public string mName;
	public float mTimingBonus;
	public float mAngleBonus;
	public Avatar mAvatar;
	/// <summary>The item that buys this player. A player without one is free.</summary>
	public string mItemID;

	public bool IsOwned { get; set; }

	public float PowerBar { get { return mTimingBonus / 100f / 0.6f; } }
	public float PrecisionBar { get { return mAngleBonus / 100f / 0.6f; } }
}
