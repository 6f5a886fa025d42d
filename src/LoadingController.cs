/*
 * Logs each requested level, then loads it in place of the current scene.
 */
using UnityEngine;

public class LoadingController
{
	public static void Load(string level) {
		DebugManager.Log("Loading", level);
		Application.LoadLevel(level);
	}
}
