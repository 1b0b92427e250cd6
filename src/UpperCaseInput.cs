/*
 * Forces every character typed into the attached InputField to uppercase as it is entered.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpperCaseInput : MonoBehaviour
{
	private InputField input;

	private void Awake()
	{
		this.input = this.GetComponent<InputField>();

		input.onValidateInput = OnValidateInput;
	}

	private char OnValidateInput(string text, int charIndex, char addedChar)
	{
		// The returned character replaces the typed one in the field.
		return addedChar.ToString().ToUpper().ToCharArray()[0];
	}
}
