/*
 * Pooled pop-up message. Show takes an instance from ToastManager, sets its text and runs chained
 * iTween steps. The toast rises by ascendHeight while fading in over showTime, then waits duration
 * and fades out over showTime. Finally it restores its start position and default duration, hides
 * itself and returns to the pool.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toast : MonoBehaviour
{
	public float showTime = 0.5f;
	public float ascendHeight = 30f;
	public float duration = 0.5f;

	private Image bg;
	private Text text;

	private Vector3 localPosition;
	private float defaultDuration;

	public static void Show(string message)
	{
		var toast = ToastManager.GetInstance().Create();

		toast._Show(message);
	}

	public static void Show(string message, float duration)
	{
		var toast = ToastManager.GetInstance().Create();

		toast._Show(message, duration);
	}

	private void Awake()
	{
		this.bg = this.GetComponent<Image>();
		this.text = this.GetComponentInChildren<Text>();
		// Saved so a recycled toast starts from the same spot instead of rising higher on every
		// show.
		this.localPosition = this.transform.localPosition;
		this.defaultDuration = this.duration;
	}

	private void _Show(string message)
	{
		this.text.text = message;

		iTween.MoveBy(this.gameObject, iTween.Hash("y", this.ascendHeight, "time", this.showTime, "easetype", iTween.EaseType.easeInOutSine));
		// The fade-in's completion calls Hide, which chains the fade-out.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", this.showTime, "onupdate", "UpdateAlpha", "oncomplete", "Hide"));
	}

	private void _Show(string message, float duration)
	{
		// Hide reads it; Recycle puts the default back for later shows.
		this.duration = duration;

		_Show(message);
	}

	private void Hide()
	{
		// The delay keeps the toast fully visible for duration seconds before it fades, then
		// Recycle runs.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", 1f, "to", 0f, "time", this.showTime, "delay", this.duration, "onupdate", "UpdateAlpha", "oncomplete", "Recycle"));
	}

	private void UpdateAlpha(float alpha)
	{
		// The background only reaches a quarter of the text's opacity: 0.25 when the text is fully
		// shown.
		this.bg.color = new Color(this.bg.color.r, this.bg.color.g, this.bg.color.b, alpha / 4);
		this.text.color = new Color(this.text.color.r, this.text.color.g, this.text.color.b, alpha);
	}

	private void Recycle()
	{
		this.transform.localPosition = this.localPosition;
		this.duration = this.defaultDuration;
		this.gameObject.SetActive(false);

		ToastManager.GetInstance().Recycle(this);
	}
}
