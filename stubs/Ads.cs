// Stand-in for the ads and analytics utility and for the ad SDK's types: no ad network is
// reached; each call prints what it would show or log.
using System;
using UnityEngine;

public static class ConsoliGSSUtills
{
	/// <summary>Raised when a rewarded video has been watched to its end.</summary>
	public static event Action rewardedVideoEnded;

	public static void logScreen(string screen) => Engine.print("analytics: " + screen);
	public static void showAd(int placement) => Engine.print("ad: interstitial " + placement);
	public static void showBanner() => Engine.print("ad: banner shown");
	public static void hideBanner() => Engine.print("ad: banner hidden");
	public static void openRateApp() => Engine.print("store: rate page opened");
	public static void sendFeedbackEmail() => Engine.print("mail: feedback");
	public static void showLeaderBoard(string id) => Engine.print("games: leaderboard " + id);
	public static void showAchievements() => Engine.print("games: achievements");

	public static void showRewardedVideo()
	{
		Engine.print("ad: rewarded video watched");
		rewardedVideoEnded?.Invoke();
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public class AdSize { }
	public enum AdPosition { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }
}
