/*
 * Initializes MineBillingManager on Awake, then starts purchases for the "play_offline" and
 * "remove_ads" product identifiers when its public methods are called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MineGamePlayManager : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        MineBillingManager.init();
    }
    void FixedUpdate()
    {

    }
    public void PlayOffline()
    {
        MineBillingManager.purchase("play_offline");
    }
    public void RemoveAds()
    {
        MineBillingManager.purchase("remove_ads");
    }

}
