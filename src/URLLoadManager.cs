/*
 * Turns a Lua table describing an HTTP request into a URLRequest and passes it to a URLLoader
 * component on a new GameObject. The manager is a lazily created singleton, and its only operation
 * copies the URL, method, form fields, Lua callbacks and an attached argument onto the request.
 */
using System;
using UnityEngine;
using LuaInterface;

public class URLLoadManager
{
	private static URLLoadManager _instance = null;

	public static URLLoadManager Instance
	{
			get
			{
					if (_instance == null)
					{
							_instance = new URLLoadManager();
					}
					return _instance;
			}
	}

	#region Lua调用

	// 发送请求
	public void Load(LuaTable info)
	{
		URLRequest request = new URLRequest();

		string url = (string)info["Url"];
		// A missing or empty Url returns before any GameObject is created.
		if (string.IsNullOrEmpty(url))
		{
			return;
		}
		else
		{
			request.url = url;
		}

		string method = (string)info["Method"];
		if (!string.IsNullOrEmpty(method))
		{
			// Any other value, such as "get" or "PUT", becomes POST; an absent Method leaves the
			// request's default.
			if (method == "GET")
			{
				request.method = URLRequestMethod.GET;
			}
			else
			{
				request.method = URLRequestMethod.POST;
			}
		}
		
		if (info["Data"] != null)
		{
			LuaTable[] data = LuaFramework.Util.ToLuaArray(info["Data"] as LuaTable);
			for (int i = 0; i < data.Length; ++i)
			{
				// Entries lacking KEY or VALUE are skipped, and a repeated key overwrites the
				// earlier value.
				if (data[i]["KEY"] != null && data[i]["VALUE"] != null)
				{
					string key = (string)data[i]["KEY"];
					string value = (string)data[i]["VALUE"];
					request.data[key] = value;
				}
			}
		}
		
		if (info["Complete"] != null)
		{
			request.funComplete = (info["Complete"] as LuaFunction);
		}
		
		if (info["Error"] != null)
		{
			request.funError = (info["Error"] as LuaFunction);
		}

		if (info["Progress"] != null)
		{
			request.funProgress = (info["Progress"] as LuaFunction);
		}

		if (info["AttachArg"] != null)
		{
			request.attachArg = info["AttachArg"];
		}
		// Every successful call creates its own GameObject named URLLoaderObj.
		GameObject loaderObj = new GameObject("URLLoaderObj");
		if (loaderObj != null)
		{
			URLLoader loader = loaderObj.AddComponent<URLLoader>();
			if (loader != null)
			{
				loader.SetURLRequest(request);
			}
		}
	}

	#endregion
}
