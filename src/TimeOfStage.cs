/*
 * Formats GameManager's recorded time for stageId into the Text at start, and again every frame
 * when updatePerFrame is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeOfStage : MonoBehaviour
{
	public int stageId;
	public string format;
	public bool updatePerFrame;

	private Text text;

	private void Start()
	{
		this.text = this.GetComponent<Text>();

		UpdateText();
	}

	private void Update()
	{
		if (updatePerFrame)
		{
			UpdateText();
		}
	}

	private void UpdateText()
	{
		var score = GameManager.instance.GetTimeOfStage(this.stageId);

		this.text.text = string.Format(this.format, score);
	}
}
