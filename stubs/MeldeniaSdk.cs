// Stand-in for the Meldenia ad SDK: no ad is ever loaded here, so IsReady and isMeldeniaAdsVideoAvailable answer false
// unless a test's own call sets the loaded flags. The Show calls print and count what was shown; nothing is granted.
using System;

public class MeldeniaSdk
{
    public static MeldeniaSdk instance = new MeldeniaSdk();
    public bool interstitialLoaded;
    public bool videoLoaded;
    public int interstitialsShown;
    public int videosShown;
    public int coinPurchaseVideosShown;

    public bool IsReady()
    {
        return interstitialLoaded;
    }

    public bool isMeldeniaAdsVideoAvailable()
    {
        return videoLoaded;
    }

    public void ShowInterstitial()
    {
        Console.WriteLine("ad: interstitial");
        interstitialsShown++;
    }

    public void ShowMeldeniaVideoAds()
    {
        Console.WriteLine("ad: video");
        videosShown++;
    }

    public void ShowMeldeniaVideoAdsOnCoinPurchase()
    {
        Console.WriteLine("ad: coin purchase video");
        coinPurchaseVideosShown++;
    }
}
