/*
 * Starts the purchase of the selected token pack when this button gets its configured event.
 */
using UnityEngine;

public class ButtonInitiateGetTokenPurchase : ButtonAction
{
    public override void InputAction(ref POINTER_INFO ptr)
    {
        if (ptr.evt == mEvent && ptr.targetObj == mButton)
        {
            GetTokensManager.Confirm();
        }
    }
}
