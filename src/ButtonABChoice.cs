/*
 * Forwards a press on its button to ChoicePopups as choice A or choice B, depending on the ChooseA
 * field.
 */
using UnityEngine;

public class ButtonABChoice : ButtonAction
{
#region VARIABLES
	public bool ChooseA;
#endregion VARIABLES

#region EZ_INPUT_FUNCTIONS
	public override void InputAction( ref POINTER_INFO ptr )
	{
		if(ptr.evt == this.mEvent && ptr.targetObj == this.mButton)
		{
			if(this.ChooseA)
			{
				ChoicePopups.ChooseA();
			}
			else
			{
				ChoicePopups.ChooseB();
			}
		}
	}
#endregion EZ_INPUT_FUNCTIONS

}
