using ChartboostSDK;

/// <summary>
/// The ad networks' ids and the store links of the Android build. The ids here are placeholders:
/// the build's own ids are not in these scripts.
/// </summary>
public class AdNetworkID_Android {
	
	public const string ADMOB_INTERSTITIAL_ID = "admob-interstitial-id";
	public const string CHARTBOOST_APP_ID = "chartboost-app-id";
	public const string CHARTBOOST_APP_SIGNATURE = "chartboost-app-signature";
	
	public const string MORE_APPS_URL = "market://search?q=pub:publisher";
	public const string Rate_US_URL = "market://details?id=com.publisher.sniper";
	
	public static void LoadAdNetworks(){
		AdMob.StartAdMob(ADMOB_INTERSTITIAL_ID);
		Chartboost.Start(CHARTBOOST_APP_ID, CHARTBOOST_APP_SIGNATURE);
	}
}
