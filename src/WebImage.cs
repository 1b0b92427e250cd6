using System;
using System.IO;
using System.Net.Http;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An image downloaded from a url onto the RawImage of its object.
/// </summary>
[RequireComponent(typeof(RawImage))]
public class WebImage : MonoBehaviour
{
	/// <summary>
	/// Takes file: and http: urls; a failed download logs a warning and leaves the image as it was.
	/// </summary>
	public void Load(string url)
	{
		try
		{
			var uri = new Uri(url);
			byte[] bytes;

			if (uri.IsFile)
			{
				bytes = File.ReadAllBytes(uri.LocalPath);
			}
			else
			{
				using (var client = new HttpClient())
				{
					bytes = client.GetByteArrayAsync(uri).Result;
				}
			}

			var texture = new Texture2D(2, 2);
			texture.LoadImage(bytes);

			this.GetComponent<RawImage>().texture = texture;
		}
		catch (Exception e)
		{
			Debug.LogWarning("Cannot load image " + url + ": " + e.Message);
		}
	}
}
