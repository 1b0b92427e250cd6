// Stand-in for the EzClipboard plug-in: the clipboard is kept here, readable back by a run.
using UnityEngine;

public static class EzClipboard
{
	public static string text;

	public static void SetText(string text)
	{
		EzClipboard.text = text;
		Debug.Log("Clipboard " + text);
	}
}
