using System;

using UnityEngine;

/// <summary>
/// Runs the play in the scene; the scene wires onRevive to the player.
/// </summary>
public class GameController : MonoBehaviour
{
	[Serializable]
	public class ReviveEvent : UnityEngine.Events.UnityEvent { }

	public ReviveEvent onRevive;

	private static GameController _instance;

	public static GameController GetInstance()
	{
		if (GameController._instance == null)
		{
			GameController._instance = FindObjectOfType<GameController>();
		}

		return GameController._instance;
	}

	public void Revive()
	{
		this.onRevive.Invoke();
	}
}
