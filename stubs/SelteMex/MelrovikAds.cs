// Stand-in for the SelteMex ad SDK: no ads and no ad server here; each call is logged as "ads: ...".
using UnityEngine;

namespace SelteMex
{
	public static class MelrovikAds
	{
		public static bool melrovikAdsSdk_initialized;
		public const string BannerTopLeftPosition = "TopLeft";
		static string config;

		/// <summary>Keeps the config and asks the handler for the ad config.</summary>
		public static void setConfig(bool testMode, string package, string appName, string version, NetworkHandler handler)
		{
			config = package + " " + appName + " " + version + (testMode ? " test" : "");
			Debug.Log("ads: setConfig " + config);
			handler.request("config " + package);
		}

		/// <summary>Marks the SDK initialized with the ad config, or null when none came.</summary>
		public static void init(string data)
		{
			melrovikAdsSdk_initialized = true;
			Debug.Log("ads: init " + (data ?? "null"));
		}

		public static void getBanner(string placement, string position, bool show) { Debug.Log("ads: getBanner " + placement + " " + position + " " + show); }
		public static void getInterestitial(string placement) { Debug.Log("ads: getInterestitial " + placement); }
		public static void destroyBanners() { Debug.Log("ads: destroyBanners"); }
		public static void onApplicationQuit() { Debug.Log("ads: onApplicationQuit"); }
	}

	/// <summary>Receives the answers of a NetworkHandler.</summary>
	public abstract class GSSNetworkHandlerDelegate : MonoBehaviour
	{
		public abstract void NetworkCallSuccess(string data);
		public abstract void NetworkCallFailure(string errorMsg);
	}

	/// <summary>There is no ad server here, so every request fails.</summary>
	public class NetworkHandler
	{
		GSSNetworkHandlerDelegate handler;

		public NetworkHandler(GSSNetworkHandlerDelegate handler) { this.handler = handler; }

		public void request(string what) { handler.NetworkCallFailure("no ad server for " + what); }
	}

	public static class Utils
	{
		/// <summary>No connection here.</summary>
		public static bool isInternetConnected() { return false; }
	}
}
