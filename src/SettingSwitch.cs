/*
 * On/off toggle whose stt property redraws the labels and knob position whenever it is set; a
 * click reports a button sound and flips it.
 */
using UnityEngine;

public class SettingSwitch : MonoBehaviour {

	public UILabel lbOn;
	public UILabel lbOff;
	public GameObject goSwitch;
	public Vector3 posOn;
	public Vector3 posOff;
	
	[HideInInspector]
	public bool _stt;
	[HideInInspector]
	public bool stt {
		set {
			_stt = value;
			RefreshUI();
		}
		get {
			return _stt;
		}
	}

	void RefreshUI(){
		if(_stt){
			this.lbOff.gameObject.SetActive(false);
			this.lbOn.gameObject.SetActive(true);
			goSwitch.transform.localPosition = posOn;
		}
		else {
			this.lbOn.gameObject.SetActive(false);
			this.lbOff.gameObject.SetActive(true);
			goSwitch.transform.localPosition = posOff;
		}
	}

	void ClickMe(){
		RProject.SingletonMono<GameManager>.instance.SetAllStatus(RProject.AllStatus.ButtonSound);
		this.stt = !_stt;
	}
}
