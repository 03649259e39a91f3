using UnityEngine;

public class UIManager : MonoBehaviour
{
    public GameObject cameraInputs;

    public void SetPlayOffline(bool offline)
    {
        // The menu camera takes no input while the offline warning shows; DelayedDisable gives it back.
        if (offline)
        {
            cameraInputs.GetComponent<MenuCameraInput>().enabled = false;
        }
    }
}
