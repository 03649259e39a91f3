using UnityEngine;

public class CameraRotation : MonoBehaviour {

    Vector3 localRotation;
	// Use this for initialization
	void Start () {
        // Stores the starting local Euler angles, read once at Start.
        localRotation = this.transform.localEulerAngles;

	}
    float speed = 1f;

    // Update is called once per frame
    void Update () {
	}
}
