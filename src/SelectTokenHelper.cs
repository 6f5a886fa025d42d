/*
 * Fills one shop row from a Purchasable: the title, amount and price texts, the icon whose ID
 * equals the title, and the row's select button, which then carries that product to
 * GetTokensManager.
 */
using UnityEngine;
using System;

public class SelectTokenHelper : MonoBehaviour 
{
    public SpriteText mTitle;
    public SpriteText mTotalAmount;
    public SpriteText mPrice;
    public TokensIcon[] mTokenIcons;
    public ButtonSelectTokenPurchase mButtonSelectTokenPurchase;

    public void MarkItem(Purchasable purchasable)
    {
        mTitle.Text = purchasable.Title;
        mTotalAmount.Text = purchasable.Amount.ToString();
        mPrice.Text = purchasable.Price;

        foreach (TokensIcon tokensIcon in mTokenIcons)
        {
            tokensIcon.mObject.SetActive(false);
            // Every icon is hidden first, so only icons whose ID equals the title end up shown.
            if (tokensIcon.mID == purchasable.Title)
            {
                tokensIcon.mObject.SetActive(true);
            }
   
        }

        mButtonSelectTokenPurchase.mIAP = purchasable;
    }

    [Serializable]
    public class TokensIcon
    {
        public GameObject mObject;
        public string mID;
    }
}
