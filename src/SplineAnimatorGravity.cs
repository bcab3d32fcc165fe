/*
 * Each physics step, pulls the rigidbody along the spline's shortest-connection vector with
 * magnitude gravityConstant times mass over distance squared.
 */
using UnityEngine;

public class SplineAnimatorGravity : MonoBehaviour {
	public Spline spline;
	
	public float gravityConstant = 9.81f;
	public int iterations = 5;
	
	void FixedUpdate(){
		if((rigidbody==null) || (spline == null)) return;
		
		Vector3 f = spline.GetShortestConnection(rigidbody.position, iterations);
		rigidbody.AddForce(f*(Mathf.Pow(f.magnitude,-3)*gravityConstant*rigidbody.mass));
	}
}
