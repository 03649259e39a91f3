/*
 * Compares the stored "VersionCode" with the inspector value. When they differ, it saves the new
 * code and, one second later, sends "SetOnWarning" with warningType to warningManager.
 */
using UnityEngine;

public class DynamicUpdate : MonoBehaviour {

    public GameObject warningManager;

    public string warningType;
    public int versionCode;
    public int addCcurrency;
    public bool canAddCurrency;
	// Use this for initialization
	void Start () {
        if(PlayerPrefs.GetInt("VersionCode",0) != versionCode)
        {
            // Saving before the message is shown means later starts with the same version skip it.
            PlayerPrefs.SetInt("VersionCode", versionCode);
            Invoke("ShowUpdates",1f);

        }
	}
	
	void ShowUpdates()
    {
        warningManager.SendMessage("SetOnWarning",warningType);
    }
}
