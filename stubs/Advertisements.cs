// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network is reached; every placement is
// ready once initialized, and showing an ad prints its placement.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        public static void Initialize(string gameId) => isInitialized = true;
        public static bool IsReady(string placementId = null) => isInitialized;
        public static void Show(string placementId) => Debug.Log("Unity Ads shows " + placementId);
    }
}
