using UnityEngine;

public class SplineAnimator : MonoBehaviour {
	//controls the move between splines
	public Spline spline;
	
	//move between splines
	public float offSet;
	//position along the spline
	public float passedTime;
	
	//how fast to move
	public float speed = 1f;
	//fall outside of the defined spline
	public WrapMode wrapMode = WrapMode.Once;
	
	void FixedUpdate(){
		// passedTime is a spline parameter where 1 is the whole spline, so speed 1 covers it in
		// one second.
		passedTime+=Time.deltaTime*speed;
		
		//set position along with spline
		transform.position = spline.GetPositionOnSpline(WrapValue(passedTime+offSet,0f,1f,wrapMode));
		
		//set rotation along with spline curvature
		transform.rotation = spline.GetOrientationOnSpline(WrapValue(passedTime+offSet,0f,1f,wrapMode));
	}
	
	//valid the range of the movement
	float WrapValue(float v, float start, float end, WrapMode wMode){
		switch(wMode){
		case WrapMode.Once:
		// Once stops at the end and stays there.
		case WrapMode.ClampForever: return Mathf.Clamp(v,start,end);
		case WrapMode.Default:
		// Loop maps 1.25 to 0.25, and PingPong maps 1.25 to 0.75.
		case WrapMode.Loop: return Mathf.Repeat(v,end-start)+start;
		case WrapMode.PingPong: return Mathf.PingPong(v,end-start)+start;
		default: 
			return v;
		}
	}
}
