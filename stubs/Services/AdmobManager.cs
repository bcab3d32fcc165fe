// Stand-in for the ad service behind RSystem: there is no ad network, so no banner is ever loaded.
public class AdmobManager
{
	public bool isHasBanner()
	{
		return false;
	}

	public void ShowBanner()
	{
		// No banner was loaded, so there is nothing to show.
	}

	public void HideBanner()
	{
		// No banner was loaded, so there is nothing to hide.
	}
}
