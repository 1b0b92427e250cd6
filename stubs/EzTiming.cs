// Replacement for the EzTiming timer library, which no registry serves: written from its callers here
// (CallAtTimes, and pause, resume and kill by tag), run on a GameObject of its own.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EzTiming : MonoBehaviour
{
	private class Timer
	{
		public int times;
		public float interval;
		public float elapsed;
		public Action action;
		public Action onDone;
		public string tag;
		public bool paused;
	}

	private static EzTiming _instance;

	private readonly List<Timer> timers = new List<Timer>();

	/// <summary>
	/// Made again when the scene that held it is gone.
	/// </summary>
	private static List<Timer> Timers()
	{
		if (EzTiming._instance == null)
		{
			EzTiming._instance = new GameObject("EzTiming").AddComponent<EzTiming>();
		}

		return EzTiming._instance.timers;
	}

	/// <summary>
	/// Calls action every interval seconds, times times, and onDone right after the last.
	/// </summary>
	public static void CallAtTimes(int times, float interval, Action action, Action onDone = null, string tag = null)
	{
		Timers().Add(new Timer { times = times, interval = interval, action = action, onDone = onDone, tag = tag });
	}

	public static void PauseCoroutines(string tag)
	{
		Timers().FindAll(timer => timer.tag == tag).ForEach(timer => timer.paused = true);
	}

	public static void ResumeCoroutines(string tag)
	{
		Timers().FindAll(timer => timer.tag == tag).ForEach(timer => timer.paused = false);
	}

	public static void KillCoroutines(string tag)
	{
		Timers().RemoveAll(timer => timer.tag == tag);
	}

	private void Update()
	{
		foreach (var timer in this.timers.ToArray())
		{
			if (!timer.paused)
			{
				timer.elapsed += Time.deltaTime;
			}

			while (timer.elapsed >= timer.interval && !timer.paused && this.timers.Contains(timer))
			{
				timer.elapsed -= timer.interval;
				timer.action();

				if (--timer.times <= 0)
				{
					this.timers.Remove(timer);

					if (timer.onDone != null)
					{
						timer.onDone();
					}
				}
			}
		}
	}
}
