/*
 * Mirrors GameManager.coins into an IntText, which eases changes, or into a plain Text when no
 * IntText is attached.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCoin : MonoBehaviour
{
	private IntText intText;
	private Text text;

	public bool updatePerFrame = true;

	private void Awake()
	{
		this.intText = this.GetComponent<IntText>();

		if (this.intText == null)
		{
			this.text = this.GetComponent<Text>();
		}
	}

	private void OnEnable()
	{
		if (this.intText != null)
		{
			// On enable the IntText jumps straight to the current count without easing.
			this.intText.SetValue(GameManager.instance.coins);
		}
		else if (this.text != null)
		{
			this.text.text = GameManager.instance.coins.ToString();
		}
	}

	private void Update()
	{
		if (this.updatePerFrame)
		{
			if (this.intText != null)
			{
				// Only the target is set here, so later changes ease in.
				this.intText.targetValue = GameManager.instance.coins;
			}
			else if (this.text != null)
			{
				this.text.text = GameManager.instance.coins.ToString();
			}
		}
	}
}
