using UnityEngine;

public class InternetManager : MonoBehaviour
{
    public static bool isInternetAvailableViaCarrier;
    public static bool isInternetAvailableViaLocalArea;

    void Update()
    {
        NetworkReachability reachability = Application.internetReachability;
        isInternetAvailableViaCarrier = reachability == NetworkReachability.ReachableViaCarrierDataNetwork;
        isInternetAvailableViaLocalArea = reachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}
