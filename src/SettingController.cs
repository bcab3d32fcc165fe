/*
 * Settings screen that loads the music and sound flags into two switches, writes them back on exit
 * and returns to the status passed to ShowMe. Like the pause screen, it destroys itself as soon as
 * the status is no longer Setting.
 */
using UnityEngine;

public class SettingController : MonoBehaviour {

	public SettingSwitch swtMusic;
	public SettingSwitch swtSound;
	
	/// <summary>
	/// Status restored on exit; it stays at the enum's default unless ShowMe runs first.
	/// </summary>
	RProject.GameStatus sttBefore;
	
	// Use this for initialization
	void Start () {
		swtMusic.stt = RProject.SingletonMono<GameManager>.instance.isEnableMusic;
		swtSound.stt = RProject.SingletonMono<GameManager>.instance.userData.isEnableSound;
		RProject.SingletonMono<GameManager>.instance.StatusChange += OnSttGameChange;
	}

	void OnSttGameChange(){
		if(RProject.SingletonMono<GameManager>.instance.currentStatus != RProject.GameStatus.Setting){
			RProject.SingletonMono<GameManager>.instance.StatusChange -= OnSttGameChange;
			if(this.gameObject!=null)GameObject.DestroyImmediate(this.gameObject);
		}
	}

	void ExitClick(){
		RProject.SingletonMono<GameManager>.instance.SetAllStatus(RProject.AllStatus.ButtonSettingBack);
		
		RProject.SingletonMono<GameManager>.instance.isEnableMusic = swtMusic.stt;
		RProject.SingletonMono<GameManager>.instance.userData.isEnableSound = swtSound.stt;
		
		RProject.SingletonMono<GameManager>.instance.SetStatus(sttBefore);
	}
	
	public void ShowMe(RProject.GameStatus parentStt){
		sttBefore = parentStt;
	}
}
