using System.Collections.Generic;

/// <summary>
/// Prices and items of the server's catalogue.
/// </summary>
public class PriceManager
{
	public static int Get(string itemID) {
		MarketItem item = GetItem(itemID);
		return item == null ? 0 : item.Price;
	}

	/// <summary>
	/// Null when the item is not in the catalogue, or the catalogue can't be had.
	/// </summary>
	public static MarketItem GetItem(string itemID) {
		WebResult result = WebServices.GetCatalogue();
		if (!result.Success) return null;
		foreach (object o in (List<object>)result.Data["Items"]) {
			Dictionary<string, object> entry = (Dictionary<string, object>)o;
			if ((string)entry["ItemId"] != itemID) continue;
			MarketItem item = new MarketItem();
			item.ItemID = itemID;
			item.Price = int.Parse(entry["Price"].ToString());
			item.OnceOnly = (bool)entry["OnceOnly"];
			item.Tokens = long.Parse(entry["Tokens"].ToString());
			return item;
		}
		return null;
	}
}
