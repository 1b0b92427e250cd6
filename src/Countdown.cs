/*
 * Runs a visual count that starts at count and steps down by one. Each step plays the optional
 * sound, then scales the Text up with iTween while fading it out over one second. After that it
 * resets scale and alpha and starts the next step. During the scale tween, time falls by frame
 * deltas, so progress drops from 1 toward 0. When count reaches zero, onFinish fires and the
 * object may be destroyed. Pause and Resume freeze or continue the iTween tweens on this object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour
{
	[Serializable]
	public class FinishEvent : UnityEngine.Events.UnityEvent { }

	public int count = 5;
	public int maxTime;
	public float time;
	public float scaleRate = 1.5f;
	public float fadeDelay = 0.5f;

	public bool countOnStart = true;

	public string countSound;

	public bool destoryOnFinish = false;

	public FinishEvent onFinish;

	public float progress
	{
		get
		{
			// For example, count 5 gives maxTime 5, and after two full steps time is about 3, so
			// progress is about 0.6.
			return time / maxTime;
		}
	}

	private Text text;

	private Vector3 scale;

	private void Awake()
	{
		this.time = this.maxTime = this.count;
		this.text = this.GetComponent<Text>();
		this.scale = new Vector3(this.scaleRate, this.scaleRate, 1);
	}

	private void Start()
	{
		if (this.countOnStart)
		{
			this.Count();
		}
	}

	private void Update()
	{
		this.text.text = this.count.ToString();
	}

	private void Count()
	{
		if (!String.IsNullOrEmpty(countSound))
		{
			GameManager.instance.PlaySound(countSound, 1f);
		}

		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", this.scale, "time", 1, "easetype", iTween.EaseType.easeOutCubic, "onupdate", "OnCounting", "oncomplete", "OnCounted"));
		// The fade waits fadeDelay and ends with the one-second scale: a delay of 0.5 leaves 0.5
		// seconds of fading.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "time", 1f - this.fadeDelay, "delay", this.fadeDelay));
	}

	private void OnCounting()
	{
		this.time = this.time - Time.deltaTime;
	}

	private void OnCounted()
	{
		iTween.Stop(this.gameObject);

		// Scale and alpha are restored so the next step starts from full size and opacity.
		this.transform.localScale = Vector3.one;

		this.text.color = this.text.color.NewA(1);

		// Decrementing before the test gives five steps for count 5, and Update shows 5, 4, 3, 2,
		// 1.
		if (--this.count > 0)
		{
			this.Count();
		}
		else
		{
			if (this.onFinish != null)
			{
				this.onFinish.Invoke();
			}

			if (this.destoryOnFinish)
			{
				GameObject.Destroy(this.gameObject);
			}
		}
	}

	public void Pause()
	{
		iTween.Pause(this.gameObject);
	}

	public void Resume()
	{
		iTween.Resume(this.gameObject);
	}
}
