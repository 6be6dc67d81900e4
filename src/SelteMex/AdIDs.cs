/*
 * Holds ad, analytics and app-identity settings as static string fields shared across the program.
 * Each field is null until some code assigns it.
 */
namespace SelteMex
{
		public class AdIDs
		{
				public static string AdmobBannerID;
				public static string AdmobInterID;
				public static string InmobiID;
				public static string LeadboltAppTrackerID;
				public static string HeyZapPublisherKey;
				public static string FlurryID;
				public static string PackageName;
				public static string GoogleAnalyticsID;
				public static string AppName;
				public static string AppBundleID;
				public static string UnityAdID;
		}
}
