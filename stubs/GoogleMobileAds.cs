// Stand-in for the AdMob service (GoogleMobileAds.Api): no ad network is reached; an interstitial is loaded
// as soon as it is asked for, and a shown one is closed at once, which raises AdClosed.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        bool loaded;
        public event EventHandler AdClosed;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Show()
        {
            UnityEngine.Debug.Log("AdMob shows interstitial");
            loaded = false;
            AdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
