// Stand-in for the EzAnalytics service, which can't be reached here: each event is logged.
using UnityEngine;

public static class EzAnalytics
{
	public static void LogEvent(string category, string action, string label = null)
	{
		Debug.Log("Analytics " + category + " " + action + " " + label);
	}
}
