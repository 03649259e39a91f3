using UnityEngine;

public class InternetManager : MonoBehaviour
{
    // 1: reachable through the carrier data network; 2: through the local area network.
    public static bool isInternetAvailable1;
    public static bool isInternetAvailable2;

    void Update()
    {
        isInternetAvailable1 = Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
        isInternetAvailable2 = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}
