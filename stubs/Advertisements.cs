// Stand-in for the mobile-ads plugin: no ad network is reached. It keeps whether a banner shows,
// and prints it.
using System;

public enum BannerPosition { TOP }

public enum BannerType { Banner }

public class Advertisements
{
    public static Advertisements Instance { get; } = new Advertisements();

    public bool BannerShowing { get; private set; }

    public void ShowBanner(BannerPosition position, BannerType type)
    {
        BannerShowing = true;
        Console.WriteLine("Ads: " + type + " shown at " + position);
    }

    public void HideBanner()
    {
        BannerShowing = false;
        Console.WriteLine("Ads: banner hidden");
    }
}
