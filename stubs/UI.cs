// Stand-in for the Unity engine's UI, events and pointer events: only the members that the game's scripts call.
// Nothing is drawn here; the components keep their state.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
	}

	public class RawImage : Graphic
	{
		public Texture2D texture;
	}

	public class InputField : MonoBehaviour
	{
		public delegate char OnValidateInput(string text, int charIndex, char addedChar);

		public class SubmitEvent : UnityEvent<string>
		{
		}

		public string text = string.Empty;
		public OnValidateInput onValidateInput;
		public SubmitEvent onEndEdit;
	}

	public class Slider : MonoBehaviour
	{
		/// <summary>
		/// Setting this plain field neither clamps it nor calls any listener, unlike Unity's
		/// Slider, whose value setter clamps to minValue..maxValue and invokes onValueChanged.
		/// </summary>
		public float value;
	}

	public class Toggle : MonoBehaviour
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		public bool interactable = true;
		public ToggleEvent onValueChanged;

		private bool on;

		/// <summary>
		/// A change is told to onValueChanged.
		/// </summary>
		public bool isOn
		{
			get
			{
				return this.on;
			}

			set
			{
				if (this.on != value)
				{
					this.on = value;
					this.onValueChanged.Invoke(value);
				}
			}
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		protected List<Delegate> calls = new List<Delegate>();

		internal UnityEventBase Copy()
		{
			var copy = (UnityEventBase)this.MemberwiseClone();

			copy.calls = new List<Delegate>(this.calls);
			return copy;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call)
		{
			this.calls.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in this.calls.ToArray())
			{
				call();
			}
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call)
		{
			this.calls.Add(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in this.calls.ToArray())
			{
				call(arg0);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public class PointerEventData
	{
		public GameObject pointerEnter;
	}
}
