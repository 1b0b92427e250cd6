/*
 * Shows an eased value over a maximum, using a format that may come from Localization. Each frame
 * the shown value approaches currentValue with Lerp. It snaps once within 0.1% of the largest gap
 * seen, and onChange fires at that snap.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ProgressText : MonoBehaviour
{
	[Serializable]
	public class ChangeEvent : UnityEngine.Events.UnityEvent<float> { }

	public string format = "{0:F0}/{1:F1}";
	public string formatKey;

	public float currentValue;
	public float maxValue;
	public float changeSpeed = 10f;

	public ChangeEvent onChange;

	public float progress
	{
		get
		{
			return this.value / this.maxValue;
		}
	}

	private const float TOL = 0.001f;

	private Text text;

	private float value;
	private float maxDiff;

	private void Awake()
	{
		this.text = this.GetComponent<Text>();

		if (!string.IsNullOrEmpty(this.formatKey))
		{
			// A localized format replaces the inspector one before the first Update.
			this.format = Localization.GetMultilineText(formatKey);
			this.formatKey = string.Empty;
		}
	}

	private void Update()
	{
		var d = Mathf.Abs(this.value - this.currentValue);

		this.maxDiff = Mathf.Max(this.maxDiff, d);

		if (d < this.maxDiff * TOL)
		{
			// Requiring d above zero makes onChange fire once per settle, not on every frame after
			// the value has arrived.
			if (d > 0)
			{
				this.value = this.currentValue;

				if (this.onChange != null)
				{
					this.onChange.Invoke(this.value);
				}
			}
		}
		else
		{
			this.value = Mathf.Lerp(this.value, this.currentValue, Time.deltaTime * this.changeSpeed);
		}

		this.text.text = string.Format(this.format, this.value, this.maxValue);
	}

	public void SetProgress(float current, float max)
	{
		// The value is clamped to 0..max and written to both fields, so the display jumps without
		// easing or onChange. For example, SetProgress(12, 10) shows "10/10.0" with the default
		// format.
		this.value = this.currentValue = Mathf.Clamp(current, 0, max);
		this.maxValue = max;
	}
}
