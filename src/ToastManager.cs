/*
 * Lazily found or created singleton that pools Toast instances on a stack. Create reuses the most
 * recently recycled toast, or instantiates the "Toast" prefab from GameManager's prefabs under
 * this object. Toast.Recycle pushes finished toasts back.
 */
using System.Collections;

using UnityEngine;

public class ToastManager : MonoBehaviour
{
	public static string parentName = "Canvas";

	private static ToastManager _instance;

	private Stack toasts = new Stack();

	public static ToastManager GetInstance()
	{
		if (ToastManager._instance == null)
		{
			// An existing manager in the scene is preferred. Otherwise one is added to the object
			// named by parentName.
			ToastManager._instance = FindObjectOfType<ToastManager>();

			if (ToastManager._instance == null)
			{
				ToastManager._instance = GameObject.Find(parentName).AddComponent<ToastManager>();
			}
		}

		return ToastManager._instance;
	}

	public Toast Create()
	{
		Toast toast = null;

		if (this.toasts.Count > 0)
		{
			toast = (Toast)this.toasts.Pop();
			toast.gameObject.SetActive(true);
			// Moving it to the last sibling draws the reused toast above the other children.
			toast.transform.SetAsLastSibling();
		}
		else
		{
			var prefab = GameManager.instance.prefabs["Toast"];

			if (prefab == null)
			{
				Debug.LogWarning("Cannot find toast prefab in resources");
			}
			else
			{
				var instance = GameObject.Instantiate(prefab);
				instance.name = prefab.name;

				toast = instance.GetComponent<Toast>();
				// The instance is parented to the manager, so reused and new toasts share one
				// parent.
				toast.transform.SetParent(this.transform, false);
			}
		}

		return toast;
	}

	public void Recycle(Toast toast)
	{
		this.toasts.Push(toast);
	}
}
