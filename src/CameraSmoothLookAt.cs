/*
 * On every frame after updates, eases the camera's rotation toward facing the target, and does
 * nothing while no target is set.
 */
using UnityEngine;

public class CameraSmoothLookAt : MonoBehaviour {

	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;

	// Use this for initialization
	void Start () {}
	
	void LateUpdate () 
	{
		if(target)
		{
			var rotation = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		}

	}
}
