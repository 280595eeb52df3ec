/*
 * Requests an interstitial as soon as the component wakes, and shows it on request only once it
 * reports loaded; each new request replaces the held ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdInterstitialController : MonoBehaviour
{
	public InterstitialAd interstitial;

	void Awake()
	{
		RequestIntersitital();
	}

	public void RequestIntersitital()
	{
		// Google's sample interstitial unit
		interstitial = new InterstitialAd("ca-app-pub-3940256099942544/1033173712");
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowIntersitital()
	{
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}
}
