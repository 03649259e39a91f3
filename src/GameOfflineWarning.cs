/*
 * Watches connectivity and shows or hides an offline warning. One second after start, a coroutine
 * polls once per second. It destroys this object when GameData.playOffline is non-zero; otherwise
 * it sets canPlay from InternetManager's carrier or local-network flags. Update turns changes in
 * canPlay into warning and UI-manager messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MovementEffects;

public class GameOfflineWarning : MonoBehaviour {
    public float currentObjScale;
    public GameObject warningObj;
    public GameObject uIManagerObj;
    public bool canPlay = true;
    public float smoothScale = 3f;
    // Use this for initialization
    void Start () {

        currentObjScale = this.transform.localScale.x;
        // The first check is delayed by one second.
        Invoke("DelayedCheckPlayOffline", 1f);
	}
    void DelayedCheckPlayOffline()
    {
        Timing.RunCoroutine(_CheckPlayOffline().CancelWith(gameObject));
    }
    
    IEnumerator<float> _CheckPlayOffline()
    {
        while (true)
        {
            if (GameData.playOffline != 0)
            {
                // Destroying the object also ends the coroutine through CancelWith.
                Destroy(this.gameObject);
                enabled = false;
            }
            else if (InternetManager.isInternetAvailableViaCarrier || InternetManager.isInternetAvailableViaLocalArea)
            {
                canPlay = true;
            }
            else
            {
                canPlay = false;
            }
            yield return Timing.WaitForSeconds(1f);
        }
     
    }

    // Update is called once per frame
    void Update () {
        if (canPlay)
        {
            // Acting only while the warning is active means the hide path runs when there is
            // something to hide. It clears the offline flag on the UI manager and asks
            // DelayedDisable to deactivate the warning after half a second.
            if (warningObj.activeSelf)
            {
                uIManagerObj.SendMessage("SetPlayOffline", false);
                warningObj.SendMessage("CalledDilayedDisable");
            }

        }
        else
        {
            // Acting only while the warning is inactive means it is shown, and the UI manager
            // told, on the switch to offline.
            if (!warningObj.activeSelf)
            {
                warningObj.SetActive(true);
                uIManagerObj.SendMessage("SetPlayOffline", true);
              
            }
        }
	}
}
