using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Hands each ad to the ad networks. Once ad removal is bought no banner and no interstitial shows.
/// </summary>
public class AdSettings : MonoBehaviour {

	public static AdSettings instance ;

	internal int addCounter = 0 ;			// game overs so far; GameOverPopupScript alternates the ads with it

	static BannerView bannerView = new BannerView() ;

	static InterstitialAd interstitial = new InterstitialAd() ;

	void Awake()
	{
		instance = this ;
	}

	internal static void ShowBannerAd(AdPosition position)
	{
		if(Game.addPurchasedStatus == 1)
			return ;

		bannerView.Show(position) ;
	}

	internal static void HideBannerAd()
	{
		bannerView.Hide() ;
	}

	internal static void ShowInterstial()
	{
		if(Game.addPurchasedStatus == 1)
			return ;

		interstitial.Show() ;
	}

	internal static void ShowVedioAdd()
	{
		AdColony.ShowVideoAd() ;
	}
}
