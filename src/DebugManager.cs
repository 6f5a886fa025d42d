/*
 * Writes messages to Unity's log, optionally prefixed with a bracketed category.
 */
using UnityEngine;

public class DebugManager
{
	public static void Log(string message) {
		Debug.Log(message);
	}

	public static void Log(string category, string message) {
		Debug.Log("[" + category + "] " + message);
	}
}
