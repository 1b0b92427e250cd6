/*
 * Makes a Toggle act as a tab. Its contents are shown only while it is on, and a tab that is on
 * cannot be clicked, so another control has to switch it off.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabToggle : MonoBehaviour
{
	public GameObject[] contents;

	private Toggle toggle;

	private void Awake()
	{
		toggle = this.GetComponent<Toggle>();
	}

	private void Start()
	{
		toggle.interactable = !toggle.isOn;

		foreach (var content in contents)
		{
			content.SetActive(toggle.isOn);
		}

		// The listener is added after the initial sync, so that sync does not run through
		// OnValueChanged.
		toggle.onValueChanged.AddListener(OnValueChanged);
	}

	private void OnValueChanged(bool value)
	{
		toggle.interactable = !value;

		foreach (var content in contents)
		{
			content.SetActive(value);
		}
	}
}
