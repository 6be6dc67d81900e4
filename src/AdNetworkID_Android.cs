/// <summary>
/// Store identifiers of the Android build.
/// </summary>
public static class AdNetworkID_Android {
	/// <summary>The same package MainMenuScript gives the ad SDK.</summary>
	public const string PACKAGE_NAME = "com.lorvoza.steam.train.simulator";
	/// <summary>The store's page of the publisher's apps.</summary>
	public const string MORE_APPS_URL = "https://play.google.com/store/apps/developer?id=Lorvoza";
}
