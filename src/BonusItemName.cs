/// <summary>
/// The four bonus items a player can have, in this order.
/// </summary>
public enum BonusItemName { EnergyDrink, EnergyBar, CustomShoes, CustomShoelaces }
