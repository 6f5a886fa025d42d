/*
 * Base for button behaviours. On Start it finds the AutoSpriteControlBase on the same object and
 * registers InputAction as its input delegate. Subclasses override InputAction and act only when
 * the event and target match.
 */
using UnityEngine;

public class ButtonAction : MonoBehaviour
{
#region VARIABLES
	public POINTER_INFO.INPUT_EVENT mEvent = POINTER_INFO.INPUT_EVENT.PRESS;
#endregion VARIABLES

#region PROPERTIES
	public AutoSpriteControlBase mButton
	{
		get; private set;
	}
#endregion PROPERTIES

#region MONOBEHAVIOR_FUNCTIONS
	public virtual void Start()
	{
		if(this.mButton == null)
		{
			this.mButton = this.GetComponent(typeof(AutoSpriteControlBase)) as AutoSpriteControlBase;
		}
		
		if(this.mButton != null)
		{
			this.mButton.AddInputDelegate(InputAction);
		}
	}
#endregion MONOBEHAVIOR_FUNCTIONS


#region EZ_INPUT_FUNCTIONS
	public virtual void InputAction( ref POINTER_INFO ptr )
	{
		
	}
#endregion EZ_INPUT_FUNCTIONS
}
