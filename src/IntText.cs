/*
 * Eases a displayed integer toward targetValue each frame with Lerp and snaps to it once the
 * remaining gap is tiny.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntText : MonoBehaviour
{
	public int targetValue = 0;
	public float changeSpeed = 10f;
	public string format = "{0:D}";

	private const float TOL = 0.001f;

	private Text text;

	private float value;
	private float maxDiff;

	private void Awake()
	{
		this.text = this.GetComponent<Text>();
	}

	private void Update()
	{
		var d = Mathf.Abs(this.value - this.targetValue);

		// maxDiff keeps the largest gap seen. The value snaps when the gap falls under 0.1% of it:
		// after a jump from 0 to 1000, it snaps once the gap is below 1.
		this.maxDiff = Mathf.Max(this.maxDiff, d);

		if (d < this.maxDiff * TOL)
		{
			this.value = this.targetValue;
		}
		else
		{
			this.value = Mathf.Lerp(this.value, this.targetValue, Time.deltaTime * this.changeSpeed);
		}

		this.text.text = string.Format(this.format, Mathf.RoundToInt(this.value));
	}

	/// <summary>
	/// Setting both values makes the text jump with no easing.
	/// </summary>
	public void SetValue(int value)
	{
		this.targetValue = value;
		this.value = value;
	}
}
