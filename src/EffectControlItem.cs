/*
 * For each active power-up icon, plays a short particle flight that carries a small effect from
 * the icon's position to the ScreenPosition object's origin over moveDuration.
 */
using UnityEngine;
using GFramework;
using RProject;

public class EffectControlItem : MonoBehaviour
{

	public GameObject ScreenPosition;
	public float moveDuration;
	public GameObject ExtraScore;
	public GameObject FireBall;
	public GameObject Shield;
	// The min PaticleSystem
	public GameObject S_ExtraScore;
	public GameObject S_FireBall;
	public GameObject S_Shield;

	// Use this for initialization
	void Start ()
	{	
	}
	public void ShowEF() {
		if(ExtraScore.activeSelf)
		{	
			showPar(S_ExtraScore, ScreenPosition, ExtraScore);
		}
		if(FireBall.activeSelf)
		{
			showPar(S_FireBall, ScreenPosition, FireBall);
		}
		if(Shield.activeSelf)
		{
			showPar(S_Shield, ScreenPosition, Shield);
		}
	}
	void showPar(GameObject CurObj, GameObject ScreenPos, GameObject GoalPos)
	{
		// The temporary object is placed at the icon's world position and then parented to
		// ScreenPos, which keeps its world position. Its localPosition is then the icon's offset
		// from ScreenPos, and the tween starts from that offset. Destroy takes effect at the end
		// of the frame.
		GameObject EfPosition = new GameObject ();
		CurObj.SetActive (true);
		var tweenPosition = CurObj.GetComponent<TweenPosition>();
		EfPosition.transform.position = GoalPos.transform.position;
		EfPosition.transform.parent = ScreenPos.transform;
		CurObj.transform.localPosition = EfPosition.transform.localPosition;
		tweenPosition.from = EfPosition.transform.localPosition;
		tweenPosition.to = Vector3.zero;
		tweenPosition.duration = moveDuration;
		tweenPosition.GetComponent<ParticleSystem> ().Play ();
		// Resetting first makes each call start from the icon position instead of where the last
		// tween stopped.
		tweenPosition.ResetToBeginning ();
		tweenPosition.Play (true);    
		Destroy (EfPosition);
	}
	public void hidePar()
	{
		S_ExtraScore.SetActive(false);
		S_FireBall.SetActive(false);
		S_Shield.SetActive(false);
	}

}
