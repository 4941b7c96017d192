/*
 * Holds ad, analytics and app identifiers as static strings. Each one is null until assigned,
 * except the single key that has a placeholder initializer.
 */
using UnityEngine; 

namespace SelteMex
{ 
public class AdIDs 
	{	public static string AdmobBannerID;
		public static string AdmobInterID;
		public static string HeyZapPublisherKey;
		public static string AppLovinSDKKey="YOUR_APPLOVIN_SDK_KEY";
		public static string FlurryID;			 
		public static string PackageName;
		public static string GoogleAnalyticsID;
		public static string AppName;
		public static string AppBundleID;
		public static string UnityAdID;
		public static string Brand;
		public static string iOSGameID;
	}
}
