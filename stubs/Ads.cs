// Stand-ins for the Google Mobile Ads plug-in (GoogleMobileAds.Api) and Unity Ads
// (UnityEngine.Advertisements), not the SDKs: the types alone, since the game's AdMob and Unity Ads
// methods only return. The ad services are not rebuilt.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
    }

    public class InterstitialAd
    {
    }

    public enum AdPosition
    {
        TopLeft,
        TopRight
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}
