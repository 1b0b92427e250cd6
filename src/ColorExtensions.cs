using UnityEngine;

public static class ColorExtensions
{
	/// <summary>
	/// The same colour with alpha a.
	/// </summary>
	public static Color NewA(this Color color, float a)
	{
		return new Color(color.r, color.g, color.b, a);
	}
}
