// Stand-in for the Facebook service behind RSystem, over the FB stand-in.
using UnityEngine;

public class FacebookManager
{
	public void FacebookLogin()
	{
		Debug.Log("FacebookManager: logging in to Facebook");
		FB.Login("publish_actions");
	}

	public void FeedLinkToFacebook()
	{
		FB.Feed("https://play.google.com/store/apps", "My match result", "Just played a match", "Can you beat my score?");
	}
}
