/*
 * On start, unless the saved RemoveAds preference is 1, rolls against adsProb and, one second
 * later, spawns a random ad prefab at the origin.
 */
using UnityEngine;

public class CheckRemoveAds : MonoBehaviour {
    public GameObject[] adsObjWithUnityAds;
    public GameObject[] adsObj;
    public int adsProb= 100;

    // Use this for initialization
    void Start () {
	    // Random.Range(0,100) gives 0 to 99, so adsProb 100 always passes and 0 never does.
	    if(PlayerPrefs.GetInt("RemoveAds",0)!=1 && Random.Range(0,100)< adsProb)
        {
            Invoke("ShowAds", 1f);
        }
	}
    void ShowAds()
    {
        int i;
        // The Unity Ads prefab list is used only when the platform supports Unity Ads.
        if (UnityEngine.Advertisements.Advertisement.isSupported)
        {
            i = Random.Range(0, adsObjWithUnityAds.Length);
            Instantiate(adsObjWithUnityAds[i], Vector3.zero, Quaternion.identity);
        }
        else
        {
            i = Random.Range(0, adsObj.Length);
            Instantiate(adsObj[i], Vector3.zero, Quaternion.identity);
        }
    }
}
