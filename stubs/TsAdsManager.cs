// Stand-in for the ad and store services: nothing is shown or sold; each call prints what it would show.
using System;

public static class TsAdsManager
{
	public static void InitializeAdmobInterstitial()
	{
		Console.WriteLine("ad AdMob interstitial loaded");
	}

	public static void ShowAdmobInterstitial()
	{
		Console.WriteLine("ad AdMob interstitial");
	}

	public static void ShowUnityAd()
	{
		Console.WriteLine("ad Unity ad");
	}

	public static void ShowChartboost()
	{
		Console.WriteLine("ad Chartboost");
	}

	public static void RateUs()
	{
		Console.WriteLine("store rate us");
	}
}
