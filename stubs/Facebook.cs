// Stand-in for Facebook's sign-in and posting service: a login grants what it asks; a post answers with an id and its message.
using System;
using System.Collections.Generic;

public static class Facebook
{
	static List<string> granted = new List<string>();
	static int posts;

	public static string[] login(params string[] permissions)
	{
		granted.AddRange(permissions);
		return granted.ToArray();
	}

	public static void post(string message, Action<string, object> completionHandler)
	{
		if (granted.Count == 0)
			completionHandler("not logged in", null);
		else
			completionHandler(null, new Dictionary<string, object> { { "id", ++posts }, { "message", message } });
	}
}
