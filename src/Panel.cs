/*
 * Base class for UI panels that live as children of the object named by parentName. The static
 * Open helpers find a panel by child name and raise it, or instantiate it from a prefab. They then
 * deactivate it and call the instance Open, which stores the click callback, runs OnOpen,
 * activates it and puts it on top. Close runs OnClose, then destroys or hides the panel. Cancel
 * reports a "Cancel" click before closing. Subclasses hook Unity's Awake, Start and Update through
 * OnAwake, OnStart and OnUpdate.
 */
using System;

using UnityEngine;
using UnityEngine.EventSystems;

public class Panel : MonoBehaviour, IPointerDownHandler
{
	public static string parentName = "Canvas";
	public bool cancelByClickBlank = false;

	protected Action<string> onClick;

	public bool destoryOnClosed = true;
	public bool cancelByBack = true;

	public static bool IsOpened(string name)
	{
		var parent = GameObject.Find(parentName);

		if (parent == null)
		{
			return false;
		}

		var trans = parent.transform.Find(name);

		return trans != null;
	}

	public static Panel Open(GameObject prefab, Transform parent = null, Action<string> onClick = null)
	{
		if (parent == null)
		{
			var parentGO = GameObject.Find(parentName);

			if (parentGO == null)
			{
				return null;
			}

			parent = parentGO.transform;
		}

		// A panel is reused when a child has the prefab's name, which works because new instances
		// are renamed to that name below. A null prefab ends with a null result.
		var trans = prefab != null ? parent.Find(prefab.name) : null;

		if (trans != null)
		{
			trans.SetAsLastSibling();
		}
		else if (prefab != null)
		{
			trans = GameObject.Instantiate(prefab).transform;
			trans.gameObject.name = prefab.name;
			trans.SetParent(parent, false);
		}

		if (trans == null)
		{
			return null;
		}

		// Deactivating first makes IsOpened false, so the instance Open always runs OnOpen and
		// reactivates the panel, even if it was already showing.
		trans.gameObject.SetActive(false);

		var panel = trans.GetComponent<Panel>();
		panel.Open(onClick);
		return panel;
	}

	public static Panel Open(string name, Transform parent = null, Action<string> onClick = null)
	{
		if (parent == null)
		{
			var parentGO = GameObject.Find(parentName);

			if (parentGO == null)
			{
				return null;
			}

			parent = parentGO.transform;
		}

		var trans = parent.Find(name);

		if (trans != null)
		{
			trans.SetAsLastSibling();
		}
		else if (GameManager.instance.prefabs.ContainsKey(name))
		{
			var prefab = GameManager.instance.prefabs[name];

			trans = GameObject.Instantiate(prefab).transform;
			trans.gameObject.name = prefab.name;
			trans.SetParent(parent, false);
		}

		if (trans == null)
		{
			Debug.LogWarning("Cannot find " + name + " prefab!");
			return null;
		}

		trans.gameObject.SetActive(false);

		var panel = trans.GetComponent<Panel>();
		panel.Open(onClick);
		return panel;
	}

	public static void Close(string name)
	{
		var parent = GameObject.Find(parentName);

		if (parent == null)
		{
			return;
		}

		var trans = parent.transform.Find(name);

		if (trans != null)
		{
			var panel = trans.GetComponent<Panel>();
			panel.Close();
		}
	}

	public static void Cancel(string name)
	{
		var parent = GameObject.Find(parentName);

		if (parent == null)
		{
			return;
		}

		var trans = parent.transform.Find(name);

		if (trans != null)
		{
			var panel = trans.GetComponent<Panel>();
			panel.Cancel();
		}
	}

	public static bool CancelByBack()
	{
		var parent = GameObject.Find(parentName);

		if (parent == null)
		{
			return false;
		}

		// GetComponentsInChildren skips inactive panels and lists them in hierarchy order. Walking
		// from the end reaches the most recently raised panel first, and only one panel is
		// cancelled per call.
		var panels = parent.GetComponentsInChildren<Panel>();

		for (int i = panels.Length - 1; i >= 0; i--)
		{
			var panel = panels[i];

			if (panel.cancelByBack)
			{
				panel.Cancel();
				return true;
			}
		}

		return false;
	}

	public static void CheckBackButton(Action finalAction = null)
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// finalAction runs only when no active panel accepted the back press.
			if (!CancelByBack())
			{
				if (finalAction != null)
				{
					finalAction();
				}
			}
		}
	}

	void Awake()
	{
		this.OnAwake();
	}

	void Start()
	{
		this.OnStart();
	}

	void Update()
	{
		this.OnUpdate();
	}

	protected virtual void OnAwake()
	{
	}

	protected virtual void OnStart()
	{
	}

	protected virtual void OnUpdate()
	{
	}

	public virtual bool IsOpened()
	{
		// A panel counts as open exactly when its own object is active.
		return this.gameObject.activeSelf;
	}

	public virtual void Open(Action<string> onClick = null)
	{
		// The callback is replaced even when the panel is already open.
		this.onClick = onClick;

		if (!this.IsOpened())
		{
			this.OnOpen();

			this.gameObject.SetActive(true);
			this.transform.SetAsLastSibling();
		}
	}

	public virtual void Close()
	{
		if (this.IsOpened())
		{
			this.OnClose();

			// With destoryOnClosed false the object stays hidden under the parent, so the static
			// Open can find it by name and reopen it.
			if (this.destoryOnClosed)
			{
				Destroy(this.gameObject);
			}
			else
			{
				this.gameObject.SetActive(false);
			}
		}
	}

	public virtual void Cancel()
	{
		// Cancelling a closed panel does nothing, so no second "Cancel" click is reported.
		if (this.IsOpened())
		{
			this.OnCancel();
			this.Close();
		}
	}

	protected virtual void OnOpen()
	{
		EzAnalytics.LogEvent(this.name, "Open", string.Empty);
	}

	protected virtual void OnClose()
	{
		EzAnalytics.LogEvent(this.name, "Close", string.Empty);
	}

	protected virtual void OnCancel()
	{
		// Going through OnClick logs the cancel and hands "Cancel" to the stored callback.
		this.OnClick("Cancel");
	}

	public void OnClick(string button)
	{
		EzAnalytics.LogEvent(this.name, "Click", button);

		if (this.onClick != null)
		{
			this.onClick(button);
		}
	}

	public virtual void OnPointerDown(PointerEventData eventData)
	{
		// Only a press directly on the panel's own object counts as a tap on blank space, not a
		// press on its children.
		if (this.cancelByClickBlank && eventData.pointerEnter == this.gameObject)
		{
			this.Cancel();
		}
	}
}
