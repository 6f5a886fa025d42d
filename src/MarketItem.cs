/// <summary>
/// One item of the server's catalogue.
/// </summary>
public class MarketItem
{
	public string ItemID;
	public int Price;
	public bool OnceOnly;
	/// <summary>The tokens a token package gives.</summary>
	public long Tokens;
}
