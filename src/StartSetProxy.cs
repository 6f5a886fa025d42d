/*
 * Gives the static GameLogic.StartSetNow an instance method on a component to target.
 */
using UnityEngine;

public class StartSetProxy : MonoBehaviour {

	// Public Members
#region Methods

	public void StartSetNow()
	{
		GameLogic.StartSetNow();
	}
#endregion
}
