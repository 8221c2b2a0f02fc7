/*
 * Tells whether the internet can be reached, from Unity's reachability.
 */
using UnityEngine;

public static class InternetChecker
{
	public static bool InternetAvaible
	{
		get
		{
			return Application.internetReachability != NetworkReachability.NotReachable;
		}
	}
}
