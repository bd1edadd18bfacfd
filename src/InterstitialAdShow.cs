/*
 * Holds one shared instance that shows a Heyzap interstitial when asked.
 */
using Heyzap;

public class InterstitialAdShow {

	public static readonly InterstitialAdShow Instance = new InterstitialAdShow();

	public void ShowInterstitial(){
		HZInterstitialAd.show();
	}
}
