using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's state and services, one in the scene; the panels and displays reach it through instance.
/// </summary>
public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Shares of the link made in all and since midnight.
	/// </summary>
	[Serializable]
	public class ShareVirusResult
	{
		public int total;
		public int today;
		public DateTime day;
	}

	public static GameManager instance;

	/// <summary>
	/// The prefabs in Resources/Prefabs by name, for Panel.Open and the toasts.
	/// </summary>
	public Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	public int score;
	public int bestScore;
	public int coins;
	public string playerName;
	public bool purchased;

	public int stage;
	public int stageCount;
	public float[] timeOfStages;

	public string promoImage;
	public string promoUrl;
	public string rateUrl;
	public string upgradeUrl;
	public string shareVirusUrl;
	public int shareRewardCoins;
	public ShareVirusResult shareVirusResult = new ShareVirusResult();

	private AudioSource audioSource;

	public bool hasNextStage
	{
		get
		{
			return this.stage + 1 < this.stageCount;
		}
	}

	private void Awake()
	{
		GameManager.instance = this;

		foreach (var prefab in Resources.LoadAll<GameObject>("Prefabs"))
		{
			this.prefabs[prefab.name] = prefab;
		}

		this.audioSource = this.GetComponent<AudioSource>();
	}

	/// <summary>
	/// The back key: it cancels the topmost panel, or quits when none is open.
	/// </summary>
	private void Update()
	{
		Panel.CheckBackButton(Application.Quit);
	}

	public void PlaySound(string name, float volume)
	{
		this.audioSource.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + name), volume);
	}

	public float GetTimeOfStage(int id)
	{
		return this.timeOfStages[id];
	}

	public void OpenGameOver()
	{
		Panel.Open("GameOverPanel");
	}

	/// <summary>
	/// A beaten best score rises to the score before the game-over screen opens.
	/// </summary>
	public void GameOver()
	{
		if (this.score > this.bestScore)
		{
			this.bestScore = this.score;
		}

		this.OpenGameOver();
	}

	public void GotoPromo()
	{
		Application.OpenURL(this.promoUrl);
	}

	public void GotoRate()
	{
		Application.OpenURL(this.rateUrl);
	}

	public void GotoUpgrade()
	{
		Application.OpenURL(this.upgradeUrl);
	}

	public void NextStage()
	{
		this.stage++;
		SceneManager.LoadScene(this.stage);
	}

	public void UpdatePlayerName(string name)
	{
		this.playerName = name;
	}

	/// <summary>
	/// Signs in; on success the player takes the signed-in name. done gets the result either way.
	/// </summary>
	public void Authenticate(Action<bool> done)
	{
		Social.localUser.Authenticate((bool success) => {
			if (success)
			{
				this.playerName = Social.localUser.userName;
			}

			done(success);
		});
	}

	public void ShareReward()
	{
		EzShare.Share(this.shareVirusUrl);

		this.coins += this.shareRewardCoins;
	}

	/// <summary>
	/// today starts again from the first share of a new day.
	/// </summary>
	public void ShareVirus()
	{
		EzShare.Share(this.shareVirusUrl);

		if (this.shareVirusResult.day != DateTime.Today)
		{
			this.shareVirusResult.day = DateTime.Today;
			this.shareVirusResult.today = 0;
		}

		this.shareVirusResult.total++;
		this.shareVirusResult.today++;
	}
}
