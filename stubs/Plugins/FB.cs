// Stand-in for the Facebook SDK's FB: a login flag and feed posts printed instead of sent.
using UnityEngine;

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	public static void Login(string scope)
	{
		IsLoggedIn = true;
		Debug.Log("FB: logged in (" + scope + ")");
	}

	public static void Feed(string link, string linkName, string linkCaption, string linkDescription)
	{
		if (!IsLoggedIn)
		{
			Debug.Log("FB: feed not posted, not logged in");
			return;
		}
		Debug.Log("FB: feed posted: " + linkName + " | " + linkCaption + " | " + linkDescription + " | " + link);
	}
}
