using UnityEngine;

using UnityEngine.Advertisements;
public class UnityAdsCustomInit : MonoBehaviour {

    private string gameId = "YOUR_UNITY_ADS_GAME_ID";
	// Use this for initialization
	void Start () {
        if (Advertisement.isSupported)
        {
            // The second argument turns on test mode; platforms without ad support are skipped.
            Advertisement.Initialize(gameId, true);
        }
	}


	// Update is called once per frame
	void Update () {

	}
}
