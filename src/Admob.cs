/*
 * Declares enums for ad formats, banner sizes and ad network queue order, each member with an
 * explicit integer value.
 */
using UnityEngine;

public enum NativeAds
{
    ADMOBNATIVEAD = 27,
}

public enum AdNetworkTypeBanner
{
    ADMOBBANNER = 28,
};

public enum AdmobBannerSize
{
    Banner = 1,
    MediumRectangle = 2,
    IABBanner = 3,
    Leaderboard = 4,
    SmartBanner = 5
}

public enum AdNetworkQueueType
{
    RoundRobin = 1,
    Priority = 2,
}
