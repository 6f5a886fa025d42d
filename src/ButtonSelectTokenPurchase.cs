/*
 * When its button event matches, hands this row's purchasable, set by SelectTokenHelper, to
 * GetTokensManager as the selection.
 */
using UnityEngine;

public class ButtonSelectTokenPurchase : ButtonAction 
{
    public Purchasable mIAP;

    public override void InputAction(ref POINTER_INFO ptr)
    {
        if (ptr.evt == mEvent && ptr.targetObj == mButton)
        {
            GetTokensManager.Select(this);
        }
    }
}
