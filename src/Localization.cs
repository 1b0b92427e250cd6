using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Texts by key from Resources "Localization": one key=value a line, \n in a value a line break.
/// </summary>
public static class Localization
{
	private static Dictionary<string, string> texts;

	/// <summary>
	/// An unknown key returns the key itself.
	/// </summary>
	public static string GetMultilineText(string key)
	{
		if (Localization.texts == null)
		{
			Localization.texts = new Dictionary<string, string>();

			foreach (var line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
			{
				var i = line.IndexOf('=');

				if (i > 0)
				{
					Localization.texts[line.Substring(0, i)] = line.Substring(i + 1).TrimEnd('\r').Replace("\\n", "\n");
				}
			}
		}

		string text;
		return Localization.texts.TryGetValue(key, out text) ? text : key;
	}
}
