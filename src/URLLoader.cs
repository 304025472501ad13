/*
 * Sends one URLRequest through Unity's WWW once SetURLRequest starts the Load coroutine: POST
 * sends the request's data as form fields, and any other method is a plain GET. While loading, it
 * reports progress each frame. It then passes the response text or the error, with attachArg, to
 * the matching Lua function and destroys its own GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Runs one URLRequest, calls its Lua functions back, then removes its object.
public class URLLoader : MonoBehaviour
{
	private URLRequest request;

	public void SetURLRequest(URLRequest request)
	{
		this.request = request;
		StartCoroutine(Load());
	}

	IEnumerator Load()
	{
		WWW www;
		if (request.method == URLRequestMethod.POST)
		{
			WWWForm form = new WWWForm();
			foreach (KeyValuePair<string, string> field in request.data)
			{
				form.AddField(field.Key, field.Value);
			}
			www = new WWW(request.url, form);
		}
		else
		{
			www = new WWW(request.url);
		}

		while (!www.isDone)
		{
			if (request.funProgress != null)
			{
				request.funProgress.Call(www.progress, request.attachArg);
			}
			yield return null;
		}

		if (string.IsNullOrEmpty(www.error))
		{
			if (request.funComplete != null)
			{
				request.funComplete.Call(www.text, request.attachArg);
			}
		}
		else if (request.funError != null)
		{
			request.funError.Call(www.error, request.attachArg);
		}
		Destroy(gameObject);
	}
}
