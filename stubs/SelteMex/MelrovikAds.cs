// Stand-in for the ads and analytics plug-in (SelteMex.MelrovikAds), not the plug-in: no ad
// network is reached. Each call says through Debug.Log what it was asked; a rewarded video
// counts as watched at once.
using UnityEngine;

namespace SelteMex
{
    public static class MelrovikAds
    {
        public const int BannerTopLeftPosition = 0;

        public static void getInterestitial(string placement) => Debug.Log("Ads: interstitial " + placement);

        public static void getExitAd(string placement) => Debug.Log("Ads: exit ad " + placement);

        public static void getBanner(string placement, int position, bool show) => Debug.Log("Ads: banner " + placement + " at " + position);

        public static void destroyBanners() => Debug.Log("Ads: banners destroyed");

        internal static void showVideoAd(IuserInIcentivizedCallback callback)
        {
            Debug.Log("Ads: rewarded video watched");
            callback.incentivizeUsers();
        }

        public static void logScreen(string screen) => Debug.Log("Ads: screen " + screen);

        public static void logEvent(string category, string action) => Debug.Log("Ads: event " + category + " " + action);

        public static void logTransaction(string productId, string productName, string currency, float price) =>
            Debug.Log("Ads: transaction " + productId + " " + productName + " " + price + " " + currency);

        public static void sendAppInvite(string title, string message) => Debug.Log("Ads: invite " + title + ": " + message);

        // No other app shares its prefs here.
        public static string getCocosSharedPrefs(string packageName)
        {
            Debug.Log("Ads: shared prefs of " + packageName);
            return string.Empty;
        }

        public static void sendFeedbackEmail() => Debug.Log("Ads: feedback email");

        public static void OpenMoreApps() => Debug.Log("Ads: more apps");

        public static void RateApp() => Debug.Log("Ads: rate app");
    }
}
