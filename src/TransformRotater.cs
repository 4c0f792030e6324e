/*
 * Rotates its object continuously about one local axis, X, Y or Z, at speed degrees per second.
 */
using UnityEngine;

public class TransformRotater : MonoBehaviour {

	//Set Axis for Rotating
	public TransformAxis axis;
	
	//Set the Speed of the rotation.
	public float speed = 90f;

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so each physics step turns
	/// the object by speed times that step.
	/// </summary>
	void FixedUpdate () {
		//Rotate on the X-axis
		if(axis == TransformAxis.X)
			transform.Rotate(new Vector3( speed * Time.deltaTime,0,0));
		
		//Rotate on the Y-axis
		if(axis == TransformAxis.Y)
			transform.Rotate(new Vector3(0, speed * Time.deltaTime,0));

		//Rotate on the Z-axis
		if(axis == TransformAxis.Z)
			transform.Rotate(new Vector3(0,0,speed * Time.deltaTime));
	}
}
