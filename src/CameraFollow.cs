/*
 * Keeps the camera at a fixed offset from a target and eases toward that spot on every physics
 * step. It can also ease its yaw toward the target's yaw, or turn with the Q and E keys.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public Transform target;
    public bool followRotation;
    public bool rotateOnInput;

	public float smoothing = 5f;
    public float smoothRot = 5;

	Vector3 offset;

	// Use this for initialization
	void Start () {

		// The offset is captured only once, so the camera's starting position in the scene sets
		// the follow distance.
		offset = transform.position - target.position;
	}

	void FixedUpdate () {
		Vector3 targetCamPos = target.position + offset;
		// With smoothing 5 and a 0.02 s step, the camera covers 10% of the remaining gap on each
		// step.
		transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);

        if (followRotation == true)
        {
            transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, Mathf.LerpAngle(transform.rotation.eulerAngles.y, target.rotation.eulerAngles.y, Time.deltaTime * smoothRot), transform.rotation.eulerAngles.z);
        }

        if (rotateOnInput == true)
        {

            if (Input.GetKey(KeyCode.Q))
            {
                transform.Rotate(0, -1 * smoothRot, 0);
            }
            else if(Input.GetKey(KeyCode.E))
            {
                transform.Rotate(0, 1 * smoothRot, 0);
            }

        }
    
    }
}
