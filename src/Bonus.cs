/// <summary>
/// Records one bonus item: its name, the bonus value it raises, the amount and its GUID string.
/// </summary>
public class Bonus
{
	public BonusItemName mBonusName;
	public BonusType mBonusType;
	public double mAmount;
	public string mBonusGUID;

	public Bonus(BonusItemName bonusType, BonusType type, double amount, string guid) {
		mBonusName = bonusType;
		mBonusType = type;
		mAmount = amount;
		mBonusGUID = guid;
	}
}
