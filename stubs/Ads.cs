// Stand-ins for the two ad networks' plug-ins (AdMob, ChartboostSDK): no ad network can be reached
// here, so they show no ad and print what was asked of them.
using System;

public static class AdMob {
	public static void StartAdMob(string interstitialId) { Console.WriteLine("(AdMob) started with " + interstitialId); }
	public static void StopAdMob() { Console.WriteLine("(AdMob) stopped"); }
	public static void showInterstitial() { Console.WriteLine("(AdMob) interstitial asked for, none shown"); }
}

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
	}
	public static class Chartboost {
		public static void Start(string appId, string appSignature) { Console.WriteLine("(Chartboost) started with " + appId); }
		public static void showInterstitial(CBLocation location) { Console.WriteLine("(Chartboost) interstitial asked for, none shown"); }
	}
	public static class CBExternal {
		public static void showInterstitial(CBLocation location) { Chartboost.showInterstitial(location); }
	}
}
