/*
 * Stage-clear panel whose Next button is shown, checked every frame, only while GameManager
 * reports a next stage. Next logs the click and advances to that stage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageClearPanel : Panel
{
	private GameObject nextButton;

	protected override void OnAwake()
	{
		base.OnAwake();

		nextButton = this.transform.Find("InnerPanel/Next").gameObject;
	}

	protected override void OnUpdate()
	{
		base.OnUpdate();

		nextButton.SetActive(GameManager.instance.hasNextStage);
	}

	public void Next()
	{
		this.OnClick("Next");

		GameManager.instance.NextStage();
	}
}
