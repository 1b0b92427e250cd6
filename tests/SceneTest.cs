using System;

using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scene as the engine holds it: the prefabs in Resources, a Canvas with the GameManager and the
/// GameController. Each test starts from a cleared scene and the remote config's defaults.
/// </summary>
public abstract class SceneTest
{
	protected readonly GameObject canvas;
	protected readonly GameManager game;
	protected readonly GameController controller;

	protected SceneTest()
	{
		Engine.Clear();
		EzAds.rewardedVideoReady = true;
		EzRemoteConfig.promoForce = EzRemoteConfig.rateForce = EzRemoteConfig.upgradeForce = false;

		var toast = Engine.Prefab<Image>("Prefabs/Toast", "Text");
		toast.AddComponent<Toast>();
		Engine.Prefab<Panel>("Prefabs/LoadingPanel");
		Engine.Prefab<Panel>("Prefabs/GameOverPanel");
		Engine.Prefab<PruchasPanel>("Prefabs/PruchasPanel");
		Engine.Prefab<RatePanel>("Prefabs/RatePanel", "InnerPanel/Title", "InnerPanel/Buttons/Later");
		Engine.Prefab<RevivePanel>("Prefabs/RevivePanel", "InnerPanel/Countdown");
		Engine.Child(Engine.Prefab<PromoPanel>("Prefabs/PromoPanel").transform, "Image").AddComponent<WebImage>();
		Engine.Prefab<ShareRewardPanel>("Prefabs/ShareRewardPanel", "InnerPanel/Title", "InnerPanel/Body", "InnerPanel/Share/Text");
		Engine.Prefab<StageClearPanel>("Prefabs/StageClearPanel", "InnerPanel/Next");
		Engine.Prefab<UpgradePanel>("Prefabs/UpgradePanel", "InnerPanel/Title", "InnerPanel/Body");

		var virus = Engine.Prefab<ShareVirusPanel>("Prefabs/ShareVirusPanel", "InnerPanel/Title", "InnerPanel/Body", "InnerPanel/Remark", "InnerPanel/Share/Text");

		foreach (var path in new[] { "InnerPanel/URL", "InnerPanel/Total/Value", "InnerPanel/Today/Value" })
		{
			Engine.Child(virus.transform, path).AddComponent<InputField>();
		}

		Engine.Put("Sounds/tick", new AudioClip { name = "tick" });

		this.canvas = new GameObject("Canvas");
		this.canvas.AddComponent<AudioSource>();
		this.game = this.canvas.AddComponent<GameManager>();
		this.controller = this.canvas.AddComponent<GameController>();
	}

	/// <summary>
	/// An object under the Canvas with a Text and a T, set up before it wakes, as a loaded scene is.
	/// </summary>
	protected T Make<T>(Action<T> setup = null) where T : Component, new()
	{
		var made = new GameObject(typeof(T).Name);

		made.SetActive(false);
		made.transform.SetParent(this.canvas.transform, false);
		made.AddComponent<Text>();

		var component = made.AddComponent<T>();

		setup?.Invoke(component);
		made.SetActive(true);
		return component;
	}

	protected static void Run(float seconds, float deltaTime = 0.25f)
	{
		for (float time = 0; time < seconds; time += deltaTime)
		{
			Engine.Frame(deltaTime);
		}
	}

	protected static string Shown(Component component, string path = null)
	{
		return (path == null ? component : component.transform.Find(path)).GetComponent<Text>().text;
	}
}
