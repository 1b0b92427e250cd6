/*
 * Picks a random localized tip each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tips : MonoBehaviour
{
	public string tipsPrefix = "Tips";
	public int maxTips = 1;

	private void OnEnable()
	{
		// Random.Range excludes its upper bound: maxTips 3 gives Tips1, Tips2 or Tips3.
		var randomTips = tipsPrefix + Random.Range(1, maxTips + 1);

		GetComponent<Text>().text = Localization.GetMultilineText(randomTips);
	}
}
