/*
 * Fills a flag sprite and a team label from the home team's config, or the guest team's when
 * isHome is false, using the short name when isShort is set. Either widget may be left unassigned,
 * and nothing is set if the home config is missing.
 */
using UnityEngine;
using RProject;

public class FlagViewController : MonoBehaviour 
{
	public UISprite flag;
	public UILabel name;
	public bool isHome; 
	public bool isShort;
	
	void Start()
	{
		TeamConfig myTeam = SingletonMono<GameManager>.instance.GetConfigHome();
		if (myTeam == null)
		{
			return;
		}
		TeamConfig tTeam = myTeam;
		if ( !isHome)
		{
			tTeam = SingletonMono<GameManager>.instance.GetConfigGuest();
		}
		if (flag != null)
		{
			flag.spriteName = tTeam.flagName;
		}
		if (name != null)
		{
			if (isShort)
			{
				name.text = tTeam.shortname;
			}
			else
			{
				name.text = tTeam.name;
			}
		}
	}
	
}
