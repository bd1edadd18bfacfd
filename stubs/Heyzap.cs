// Stand-in for the Heyzap ads SDK: there is no ad network here, so each call prints what it was asked to do.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void start(string publisherId, int options) { Console.WriteLine("HeyzapAds.start " + publisherId); }
	}

	public static class HZInterstitialAd
	{
		public static void fetch() { Console.WriteLine("HZInterstitialAd.fetch"); }
		public static void show() { Console.WriteLine("HZInterstitialAd.show"); }
	}
}
