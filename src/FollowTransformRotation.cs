using UnityEngine;


//follow transform
public class FollowTransformRotation : MonoBehaviour {

	//the target to follow
	public Transform targetTransform;

	public Vector3 offset;

	void Start () {


		offset = transform.position - targetTransform.position;
	}

	//I use LateUpdate becouse this function is called after Update function that called first

	void LateUpdate () {


		// Copies the target's exact world position and rotation each frame, with no smoothing.
		transform.position = new Vector3 (targetTransform.position.x,targetTransform.position.y, targetTransform.position.z );

		transform.rotation = targetTransform.rotation;

	}

	/// <summary>
	/// Start reads the target, so an initial target must still be set before Start runs.
	/// </summary>
	public void SetTarget(Transform newTarget){

		targetTransform = newTarget;

	}
}
