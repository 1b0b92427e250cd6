// Stand-in for the EzShare plug-in, the platform's share sheet, which doesn't exist here: the text is logged.
using UnityEngine;

public static class EzShare
{
	public static void Share(string text)
	{
		Debug.Log("Share " + text);
	}
}
