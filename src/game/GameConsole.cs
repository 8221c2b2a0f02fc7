/*
 * The game's console: writes its lines through Unity's Debug log.
 */
using UnityEngine;

public static class GameConsole
{
	public static void Log(string text)
	{
		Debug.Log(text);
	}

	public static void LogError(string text)
	{
		Debug.LogError(text);
	}
}
