/*
 * Half a second after CalledDilayedDisable is called, re-enables MenuCameraInput on cameraInputs
 * if one is set, then deactivates this object. GameOfflineWarning reaches this by SendMessage.
 */
using UnityEngine;

public class DelayedDisable : MonoBehaviour
{
    public GameObject cameraInputs;
    // Use this for initialization
    void Start()
    {

    }

    public void CalledDilayedDisable()
    {
        Invoke("DilayedDisableEffect", 0.5f);

    }
    public void DilayedDisableEffect()
    {
        if (cameraInputs)
        {
            cameraInputs.GetComponent<MenuCameraInput>().enabled = true;
        }
        gameObject.SetActive(false);
    }


}
