// Stand-in for AdMob (GoogleMobileAds), an ad service that is not rebuilt here: an interstitial
// loads when its unit id is not empty, shows by logging, and closes on a later frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class InterstitialAd
    {
        private string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        /// <summary>
        /// Loading ends inside this call here, raising OnAdLoaded or OnAdFailedToLoad before it
        /// returns, whereas AdMob loads over the network and raises them later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                Debug.Log("AdMob: no interstitial unit id to load");
                if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
                return;
            }
            Debug.Log("AdMob: interstitial " + adUnitId + " loaded");
            loaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            Debug.Log("AdMob: showing interstitial " + adUnitId);
            loaded = false;
            Host.Later(() => { if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty); });
        }

        public void Destroy()
        {
            Debug.Log("AdMob: interstitial " + adUnitId + " destroyed");
            loaded = false;
        }
    }
}
