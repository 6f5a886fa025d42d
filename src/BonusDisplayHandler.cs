/*
 * For each of the four bonus items, shows either its owned or its missing object according to
 * BonusData, and sets the form bar from BonusData.BonusForm. The display is filled once in Start,
 * so later changes to BonusData are not shown.
 */
using UnityEngine;

public class BonusDisplayHandler : MonoBehaviour {
	public GameObject mHasDrink;
	public GameObject mNotDrink;
	public GameObject mHasBar;
	public GameObject mNotBar;
	public GameObject mHasShoes;
	public GameObject mNotShoes;
	public GameObject mHasLaces;
	public GameObject mNotLaces;
	public UIProgressBar mForm;

	private void Start() {
		DisplayUpdate();
	}
	
	private void DisplayUpdate() {
		SetState(BonusItemName.EnergyDrink, mHasDrink, mNotDrink);
		SetState(BonusItemName.EnergyBar, mHasBar, mNotBar);
		SetState(BonusItemName.CustomShoes, mHasShoes, mNotShoes);
		SetState(BonusItemName.CustomShoelaces, mHasLaces, mNotLaces);
		mForm.Value = BonusData.BonusForm;
	}
	
	private void SetState(BonusItemName item, GameObject has, GameObject not) {
		bool state = BonusData.HasBonus(item);
		has.SetActive(state);
		not.SetActive(!state);
	}
}
