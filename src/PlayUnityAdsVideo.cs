/*
 * On start, runs a MEC coroutine that checks Unity Ads every two seconds until an ad is ready,
 * then shows one placement and ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using MovementEffects;
using System.Collections.Generic;
public class PlayUnityAdsVideo : MonoBehaviour {
	// Use this for initialization
	void Start () {
        Timing.RunCoroutine(_PlayVideo());
	}
	
	// Update is called once per frame
	void Update () {

    }

    IEnumerator<float> _PlayVideo()
    {
        while (true)
        {
            Debug.Log("Sono di nuovo in playvideo unityads");
            if (Advertisement.IsReady())
            {
                // Integer Random.Range(0,5) returns 0 to 4, so rewardedVideo is picked about one
                // time in five.
                if (Random.Range(0, 5) == 4)
                {
                    Advertisement.Show("rewardedVideo");
                }
                else
                {
                    Advertisement.Show("video");
                }
                yield break;
            }
            // The loop exits only after a Show call.
            yield return Timing.WaitForSeconds(2f);
        }
    }
}
