/*
 * Purchase panel whose success handler marks GameManager as purchased.
 */
using UnityEngine;

public class PruchasPanel : Panel
{
	public void OnPruchasSuccess()
	{
		GameManager.instance.purchased = true;
	}
}
