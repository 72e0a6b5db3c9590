/*
 * Declares the client interfaces that ad wrappers call into: one starts the SDK with an app id,
 * two cover the native express and interstitial ad lifecycles through load, open, close and leave
 * events, one loads custom template ads, and one reads a loaded template's assets. Product type
 * and store platform enums and a purchase result callback interface sit beside them.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);
    }

    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// The two overloads place the view either at a preset AdPosition or at explicit x and y
        /// coordinates.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }

    public interface IInterstitialClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// ShowInterstitial is paired with this check, which reports whether a loaded ad is ready
        /// to show.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }

    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// A successful load arrives through this event with CustomNativeEventArgs rather than
        /// plain EventArgs, while failures use the same event type as the other clients.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }

    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Image assets come back as raw bytes and text assets as strings, both looked up by asset
        /// name.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}

public enum ProductType
{
    Consumable,

    NonConsumable
}

public enum Platform
{
    Google = 41,

    Apple = 42,

    Amazon = 43
}

/// <summary>
/// Each callback receives the sku of the purchase that succeeded or failed.
/// </summary>
public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);

    void PurchaseFailed(string sku);
}
