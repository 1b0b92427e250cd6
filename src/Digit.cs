using System;

/// <summary>
/// A symbol that stands for a power of ten in a shortened number, such as K in 1.23K.
/// </summary>
public class Digit
{
	public static readonly Digit[] DIGITS = { new Digit(1e3, "K"), new Digit(1e6, "M"), new Digit(1e9, "B"), new Digit(1e12, "T") };

	public double value;
	public string symbol;

	public Digit(double value, string symbol)
	{
		this.value = value;
		this.symbol = symbol;
	}

	/// <summary>
	/// The largest digit not above the absolute value divides it, with at most two decimals: 1234 is 1.23K,
	/// -2500 is -2.5K, 999 stays 999.
	/// </summary>
	public static string Format(double value, Digit[] digits)
	{
		Digit digit = null;

		foreach (var d in digits)
		{
			if (Math.Abs(value) >= d.value && (digit == null || d.value > digit.value))
			{
				digit = d;
			}
		}

		if (digit == null)
		{
			return value.ToString("0.##");
		}

		return (value / digit.value).ToString("0.##") + digit.symbol;
	}
}
