/*
 * Chases a target from behind and above on every frame after other updates. It then either eases
 * its rotation toward the target's or snaps to look at it.
 */
using UnityEngine;

public class CameraFollowCarScript : MonoBehaviour {

	public Transform target;
	public float distance = 6.5f;
	public float height = 3.0f;
	public float damping = 8.0f;
	public bool smoothRotation = true;

	public float rotationSpeed = 5.0f;
	public float rotationDamping = 8.0f;

	// Use this for initialization
	void Start () {}

	void LateUpdate () 
	{

		// With the defaults this is the local point 3 up and 6.5 back, so the camera follows the
		// target's facing.
		Vector3 wantedPosition = target.TransformPoint(0, height, -distance);
		transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);

		if(smoothRotation)
		{
			Quaternion wantedRotation = new Quaternion(transform.rotation.x, target.rotation.y, transform.rotation.z, transform.rotation.w);

			transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime*rotationSpeed);
		}
		else
		{
			transform.LookAt(target, target.up);    
		}


	}
}
