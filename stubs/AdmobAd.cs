// AdmobAd, outside code: a stand-in for the ad service. It prints what it is asked and shows no ad.
using System;

public class AdmobAd {
	public enum BannerAdType { Universal_SmartBanner, SmartBanner }
	public enum AdLayout { Top_Centered, Middle_Centered, Bottom }

	static readonly AdmobAd instance = new AdmobAd ();
	public static AdmobAd Instance () { return instance; }

	public void LoadBannerAd (BannerAdType type, AdLayout layout) { Console.WriteLine ("AdmobAd LoadBannerAd " + type + " " + layout); }
	public void ShowBannerAd () { Console.WriteLine ("AdmobAd ShowBannerAd"); }
	public void DestroyBannerAd () { Console.WriteLine ("AdmobAd DestroyBannerAd"); }
	public void LoadInterstitialAd (bool show) { Console.WriteLine ("AdmobAd LoadInterstitialAd " + show); }
	public void ShowInterstitialAd () { Console.WriteLine ("AdmobAd ShowInterstitialAd"); }
}
