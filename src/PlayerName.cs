/*
 * Shows GameManager's player name in the attached Text, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerName : MonoBehaviour
{
	private Text text;

	private void Start()
	{
		this.text = this.GetComponent<Text>();

		Update();
	}

	private void Update()
	{
		this.text.text = GameManager.instance.playerName;
	}
}
