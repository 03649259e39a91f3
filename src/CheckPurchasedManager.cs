/*
 * Posts a CheckButtonPurchased notification through the shared NotificationCenter whenever
 * StartCheckingPurchased is called.
 */
using UnityEngine;


public class CheckPurchasedManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
    public void StartCheckingPurchased()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "CheckButtonPurchased");
    }
}
