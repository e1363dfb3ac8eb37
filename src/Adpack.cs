/// <summary>
/// Static strings for the ad-network identifiers and the package name used in the store link.
/// </summary>
public class Adpack {
	public static string AD_MOB_ID = "YOUR_AD_MOB_ID";
	public static string AD_MOB_INTERSTITIAL_ID = "YOUR_AD_MOB_INTERSTITIAL_ID";
	public static string apploving = "YOUR_APPLOVIN_SDK_KEY";
	public static string PACKAGE_NAME = "YOUR_PACKAGE_NAME";
}
