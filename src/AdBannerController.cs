using UnityEngine;
using GoogleMobileAds.Api;

public class AdBannerController : MonoBehaviour
{
	public BannerView bannerView;

	void Awake()
	{
		// Google's sample banner unit; the loaded banner shows at the top.
		bannerView = new BannerView("ca-app-pub-3940256099942544/6300978111", AdSize.Banner, AdPosition.Top);
		bannerView.LoadAd(new AdRequest.Builder().Build());
	}
}
