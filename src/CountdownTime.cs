/*
 * Counts a clock down from initSeconds, one tick per second, through EzTiming. The coroutines are
 * keyed by this component's instance ID, so Pause, Resume and Stop reach only this countdown. Once
 * fewer than warnSeconds remain, the text pulses toward warnColor in a looping iTween. Stop kills
 * both the ticks and the pulse and restores the original color. When the ticks run out, onFinish
 * fires and the countdown stops itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CountdownTime : MonoBehaviour
{
	[Serializable]
	public class FinishEvent : UnityEngine.Events.UnityEvent { }

	public int initSeconds = 5 * 60;
	public string textFormat = "{0:D2}:{1:D2}:{2:D2}";

	public int warnSeconds = 10;
	public Color warnColor = Color.red;

	public bool launchOnAwake = true;

	public FinishEvent onFinish;

	private int seconds;
	private Text text;
	private Color originColor;
	private bool warning = false;

	private void Awake()
	{
		this.text = this.GetComponent<Text>();

		// Captured before any warning tint so Stop can put it back.
		this.originColor = this.text.color;

		if (this.launchOnAwake)
		{
			this.Launch();
		}
	}

	public void Launch()
	{
		// A countdown still running, or its flash, ends before the new one starts.
		this.Stop();

		this.seconds = this.initSeconds;
		this.warning = false;

		UpdateText();

		// seconds is passed as the count with a one-second interval. The finish lambda runs after
		// the ticks, and its Stop clears any warning pulse.
		EzTiming.CallAtTimes(this.seconds, 1f, this.Count, () => {
			if (this.onFinish != null)
			{
				this.onFinish.Invoke();
			}

			this.Stop();
		}, this.GetInstanceID().ToString());
	}

	public void Pause()
	{
		EzTiming.PauseCoroutines(this.GetInstanceID().ToString());
	}

	public void Resume()
	{
		EzTiming.ResumeCoroutines(this.GetInstanceID().ToString());
	}

	public void Stop()
	{
		EzTiming.KillCoroutines(this.GetInstanceID().ToString());

		iTween.Stop(this.gameObject);
		this.text.color = this.originColor;
	}

	private void Count()
	{
		// Decrementing first means that with warnSeconds 10 the pulse begins when seconds becomes
		// 9. The flag keeps the looping tween from being started twice.
		if (--this.seconds < this.warnSeconds && !this.warning)
		{
			this.warning = true;

			iTween.FadeTo(this.gameObject, iTween.Hash("color", this.warnColor, "time", 0.2f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
		}

		UpdateText();
	}

	private void UpdateText()
	{
		var time = new TimeSpan(0, 0, Mathf.RoundToInt(this.seconds));

		// TimeSpan prints hh:mm:ss below one day. Under an hour the leading "hh:" is cut off, so
		// 75 seconds shows 01:15.
		if (time.Hours > 0)
		{
			this.text.text = time.ToString();
		}
		else
		{
			this.text.text = time.ToString().Substring(3);
		}
	}
}
