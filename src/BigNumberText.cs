/*
 * Displays a double through Digit.Format with the shared Digit.DIGITS table. It adds a plus sign
 * to positive values when displayPositiveSymbol is set. The text is rebuilt only when Value
 * actually changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BigNumberText : MonoBehaviour
{
	public bool displayPositiveSymbol = false;
	public bool disableChineseDigits = false;

	public double Value
	{
		get
		{
			return this._value;
		}

		set
		{
			// Assigning the same value again skips the rebuild.
			if(this._value != value)
			{
				this._value = value;
				UpdateText();
			}
		}
	}
	private double _value;

	public Color color
	{
		get
		{
			return this.text.color;
		}

		set
		{
			this.text.color = value;
		}
	}

	private Digit[] digits;
	private Text text;

	private void Awake()
	{
		this.text = this.GetComponent<Text>();
		this.digits = Digit.DIGITS;

		UpdateText();
	}

	private void UpdateText()
	{
		// Zero gets no plus, because the test is strictly greater than zero.
		if(this.displayPositiveSymbol && this._value > 0)
		{
			this.text.text = "+" + Digit.Format(this._value, this.digits);
		}
		else
		{
			this.text.text = Digit.Format(this._value, this.digits);
		}
	}
}
