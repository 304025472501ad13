using System.Collections.Generic;
using LuaInterface;

public enum URLRequestMethod
{
	GET,
	POST
}

// A request that URLLoadManager builds from Lua and a URLLoader runs.
public class URLRequest
{
	public string url;
	public URLRequestMethod method = URLRequestMethod.GET;
	// Form fields, sent only by POST.
	public Dictionary<string, string> data = new Dictionary<string, string>();
	public LuaFunction funComplete;
	public LuaFunction funError;
	public LuaFunction funProgress;
	public object attachArg;
}
