/*
 * Opens socialURL when InternetManager reports carrier or local-area connectivity, and does
 * nothing otherwise.
 */
using UnityEngine;

public class VisitSite : MonoBehaviour {
    public string socialURL;
    public GameObject internetWarning;
	// Use this for initialization
	void Start () {
	
	}
    public void OpenURL()
    {
        // Both branches open the same URL, so either connection type is enough.
        if (InternetManager.isInternetAvailableViaCarrier )
        {
            Application.OpenURL(socialURL);
        }
        else if(InternetManager.isInternetAvailableViaLocalArea)
        {
            Application.OpenURL(socialURL);
        }
    }

}
