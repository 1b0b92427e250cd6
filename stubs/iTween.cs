// Replacement for the iTween tweening library, which no registry serves: written from its callers here
// (ScaleTo, FadeTo, MoveBy, ValueTo with time, delay, easetype, looptype, onupdate and oncomplete; Stop,
// Pause and Resume of a GameObject's tweens).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One tween on its target; it advances in the target's own Update, so a hidden object's tweens wait.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutCubic,
		easeInOutSine
	}

	public enum LoopType
	{
		none,
		pingPong
	}

	private Hashtable args;
	private Func<Func<float, object>> begin;
	private Func<float, object> step;
	private float elapsed;
	private bool paused;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();

		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}

		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, () => {
			var from = target.transform.localScale;

			return (float t) => target.transform.localScale = Lerp(from, (Vector3)args["scale"], t);
		});
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, args, () => {
			var from = target.transform.localPosition;
			var to = new Vector3(from.x, from.y + Number(args, "y", 0), from.z);

			return (float t) => target.transform.localPosition = Lerp(from, to, t);
		});
	}

	/// <summary>
	/// To "color", or to "alpha" keeping the colour, on the target's Graphic.
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, args, () => {
			var graphic = target.GetComponent<Graphic>();
			var from = graphic.color;
			var to = args["color"] as Color? ?? new Color(from.r, from.g, from.b, Number(args, "alpha", 0));

			return (float t) => graphic.color = new Color(Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
		});
	}

	/// <summary>
	/// "onupdate" gets the value.
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, () => (float t) => Mathf.Lerp(Number(args, "from", 0), Number(args, "to", 0), t));
	}

	public static void Stop(GameObject target)
	{
		target.components.OfType<iTween>().ToList().ForEach(Destroy);
	}

	public static void Pause(GameObject target)
	{
		target.components.OfType<iTween>().ToList().ForEach(tween => tween.paused = true);
	}

	public static void Resume(GameObject target)
	{
		target.components.OfType<iTween>().ToList().ForEach(tween => tween.paused = false);
	}

	/// <summary>
	/// begin takes the start values once the delay is over and gives the step from eased time to the value
	/// that "onupdate" gets.
	/// </summary>
	private static void Launch(GameObject target, Hashtable args, Func<Func<float, object>> begin)
	{
		var tween = target.AddComponent<iTween>();

		tween.args = args;
		tween.begin = begin;
	}

	private static float Number(Hashtable args, string key, float none)
	{
		return args[key] == null ? none : Convert.ToSingle(args[key]);
	}

	private static Vector3 Lerp(Vector3 from, Vector3 to, float t)
	{
		return new Vector3(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), Mathf.Lerp(from.z, to.z, t));
	}

	private void Update()
	{
		if (this.paused)
		{
			return;
		}

		this.elapsed += Time.deltaTime;

		var t = (this.elapsed - Number(this.args, "delay", 0)) / Number(this.args, "time", 1);

		if (t < 0)
		{
			return;
		}

		this.step = this.step ?? this.begin();

		// pingPong goes 0 -> 1 -> 0 until stopped.
		var loop = this.args["looptype"] is LoopType.pingPong;
		var done = t >= 1 && !loop;

		if (loop)
		{
			t = 1 - Math.Abs(t % 2 - 1);
		}

		t = Math.Min(t, 1);

		if (this.args["easetype"] is EaseType.easeOutCubic)
		{
			t = 1 - (1 - t) * (1 - t) * (1 - t);
		}
		else if (this.args["easetype"] is EaseType.easeInOutSine)
		{
			t = (1 - (float)Math.Cos(Math.PI * t)) / 2;
		}

		var value = this.step(t);

		this.Send("onupdate", value);

		if (done && this != null)
		{
			Destroy(this);
			this.Send("oncomplete", null);
		}
	}

	/// <summary>
	/// Calls the method named by key on the target's components, with the value when it takes one.
	/// </summary>
	private void Send(string key, object value)
	{
		if (this.args[key] != null)
		{
			foreach (var component in this.gameObject.components.ToArray())
			{
				Engine.Call(component, (string)this.args[key], value);
			}
		}
	}
}
