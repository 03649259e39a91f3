using UnityEngine;

public class InternetManager : MonoBehaviour
{
    // 1: reachable through the carrier data network; 2: through the local area network.
    public static bool isInternetAvailable1;
    public static bool isInternetAvailable2;

    void Update()
    {
        NetworkReachability reachability = Application.internetReachability;
        isInternetAvailable1 = reachability == NetworkReachability.ReachableViaCarrierDataNetwork;
        isInternetAvailable2 = reachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}
