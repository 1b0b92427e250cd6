/*
 * Binds an InputField to the player name. Edits that end non-empty go to
 * GameManager.UpdatePlayerName. An empty stored name triggers authentication, after which the
 * field shows whatever name GameManager then holds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerNameInput : MonoBehaviour
{
	private InputField inputField;

	private void Awake()
	{
		this.inputField = this.GetComponent<InputField>();
	}

	private void Start()
	{
		this.inputField.onEndEdit.AddListener((string text) => {
			if (!string.IsNullOrEmpty(text))
			{
				GameManager.instance.UpdatePlayerName(text);
			}
		});

		this.inputField.text = GameManager.instance.playerName;

		if (string.IsNullOrEmpty(this.inputField.text))
		{
			GameManager.instance.Authenticate((bool authenticated) => {
				this.inputField.text = GameManager.instance.playerName;
			});
		}
	}

	private void Update()
	{
	}
}
