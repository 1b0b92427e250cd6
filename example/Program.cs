// The start: the engine's part, done by hand since Unity can't run here. As the engine loading the game's
// scene, it puts the prefabs into Resources, builds the Canvas with its scripts and runs frames at 60 a
// second: a toast is shown, the RatePanel opened and Escape pressed once; every second the texts are printed.
using System;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Engine.Prefab<Image>("Prefabs/Toast", "Text").AddComponent<Toast>();
		Engine.Prefab<Panel>("Prefabs/LoadingPanel");
		Engine.Prefab<Panel>("Prefabs/GameOverPanel");
		Engine.Prefab<RevivePanel>("Prefabs/RevivePanel", "InnerPanel/Countdown").transform.Find("InnerPanel/Countdown").gameObject.AddComponent<Countdown>();
		Engine.Prefab<RatePanel>("Prefabs/RatePanel", "InnerPanel/Title", "InnerPanel/Buttons/Later");
		Engine.Put("Sounds/tick", new AudioClip { name = "tick" });

		var canvas = new GameObject("Canvas");

		canvas.AddComponent<AudioSource>();
		canvas.AddComponent<GameController>();

		var game = canvas.AddComponent<GameManager>();

		game.score = 120;
		game.coins = 40;
		game.rateUrl = "https://example.com/rate";

		Engine.Child(canvas.transform, "Score").AddComponent<Text>().gameObject.AddComponent<Score>();
		Engine.Child(canvas.transform, "Coins").AddComponent<Text>().gameObject.AddComponent<PlayerCoin>();
		Engine.Child(canvas.transform, "Countdown").AddComponent<Text>().gameObject.AddComponent<Countdown>().countSound = "tick";

		for (int frame = 1; frame <= 6 * 60; frame++)
		{
			if (frame == 30)
			{
				Toast.Show("Welcome back!");
			}
			else if (frame == 90)
			{
				Panel.Open("RatePanel");
			}
			else if (frame == 180)
			{
				Engine.Press(KeyCode.Escape);
			}

			Engine.Frame(1 / 60f);

			if (frame % 60 == 0)
			{
				var texts = canvas.GetComponentsInChildren<Text>().Select(text => text.name + ": " + text.text.Replace("\n", " "));

				Console.WriteLine("== " + frame / 60 + " s: " + string.Join(" | ", texts));
			}
		}
	}
}
