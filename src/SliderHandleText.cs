/*
 * Prints the value of the nearest parent Slider with format each frame. The default format rounds
 * it to a whole number.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderHandleText : MonoBehaviour
{
	public string format = "{0:F0}";

	private Text text;
	private Slider slider;

	private void Start()
	{
		this.text = this.GetComponent<Text>();
		this.slider = this.GetComponentInParent<Slider>();

		// Called once here so the text is filled before the first frame.
		Update();
	}

	private void Update()
	{
		this.text.text = string.Format(format, this.slider.value);
	}
}
