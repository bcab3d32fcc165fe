/*
 * Pause screen that lives only while the game status is Pause. Its handler removes itself and
 * destroys the object immediately on any other status. Its setting, resume and exit handlers each
 * set a game status and report a button event through SetAllStatus.
 */
using UnityEngine;

public class PauseController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		RProject.SingletonMono<GameManager>.instance.StatusChange += OnSttGameChange;
	}

	void OnSttGameChange(){
		if(RProject.SingletonMono<GameManager>.instance.currentStatus != RProject.GameStatus.Pause){
			// Unsubscribing before the destroy keeps the event from calling this handler on a
			// destroyed object.
			RProject.SingletonMono<GameManager>.instance.StatusChange -= OnSttGameChange;
			if(this.gameObject!=null)GameObject.DestroyImmediate(this.gameObject);
		}
	}

	void SettingClick(){
		RProject.SingletonMono<GameManager>.instance.SetStatus(RProject.GameStatus.Setting);
		RProject.SingletonMono<GameManager>.instance.SetAllStatus(RProject.AllStatus.ButtonPauseSetting);
	}

	void ResumeClick(){
		RProject.SingletonMono<GameManager>.instance.SetStatus(RProject.GameStatus.Resume);
		RProject.SingletonMono<GameManager>.instance.SetAllStatus(RProject.AllStatus.ButtonResume);
	}

	void ExitClick(){
		Debug.Log("Exit game here");
		// Used boots are cleared before the status turns to Menu.
		RProject.SingletonMono<GameManager>.instance.mainCharacterController.ClearUsedBoots();

		RProject.SingletonMono<GameManager>.instance.SetStatus(RProject.GameStatus.Menu);
		RProject.SingletonMono<GameManager>.instance.SetAllStatus(RProject.AllStatus.ButtonExitRound);
	}

	public void ShowMe(RProject.GameStatus parentStt){
	}
}
