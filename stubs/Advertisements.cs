// Stand-in for the Unity Ads service, not the service: supported unless the host says otherwise, ready once
// initialized, and Show prints the placement it shows.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported = true;
        public static bool isInitialized;

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;
        public static bool IsReady() => isInitialized;
        public static void Show(string placementId) => Console.WriteLine("Advertisement.Show " + placementId);
    }
}
