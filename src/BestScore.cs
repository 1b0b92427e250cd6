/*
 * Shows GameManager's best score in the attached Text and refreshes it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestScore : MonoBehaviour
{
	private Text text;

	private void Start()
	{
		this.text = this.GetComponent<Text>();

		// Called once here so the text is filled before the first frame's Update.
		Update();
	}

	private void Update()
	{
		this.text.text = GameManager.instance.bestScore.ToString();
	}
}
