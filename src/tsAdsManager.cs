/*
 * Sets up mobile advertising. On the first Start only, inspector settings are copied into static
 * fields. Then an AdMob banner is created and shown, an AdMob interstitial is loaded, Unity Ads is
 * initialised and a Chartboost interstitial is cached. The static show and hide methods read those
 * statics, so they depend on that first Start having run. Store links for rating and for more
 * games open only while GameManager reports no exit dialog.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using ChartboostSDK;


public class TsAdsManager : MonoBehaviour
{
	//Creating A Admob Banner And IntersttialInterstital

	private static string AMInterstitialLoc = null;

	[Header ("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space (8)]
	public string PSInterstitialID = string.Empty;
	[Space (8)]
	public string PSUnityID = string.Empty;
	[Space (20)]
	public string GooglePackage = string.Empty;

	[Header ("Apple Ad Id's")]
	[Space (8)]
	public string APBannerID = string.Empty;
	[Space (8)]
	public string APInterstitialID = string.Empty;
	[Space (8)]
	public string APUnityID = string.Empty;
	[Space (8)]
	public string AppleURL = string.Empty;
	[Space (20)]
	public AMPosition BannerPosition;

	[Space (20)]
	public AccountName GameAccount;
	[Space (20)]
	public GameType GameGenre;
	public bool IOSBannerTest;

	private static string AndroidUnityIDLoc = null;
	private static string IOSUnityIDLoc = null;
	private static string AppleUrlLoc = null;
	static string AMBannerLoc = null;
	private static string BannerPosLoc = null;
	private static string GooglePackageLoc = null;
	private static string AccountNameLoc = null;
	private static string GameGenreLoc = null;
	private static bool BannerTestLoc;

	public static bool FirstTimeFlag = false;

	public static BannerView banner;
	public static InterstitialAd interstitial;

	void Start ()
	{
		// FirstTimeFlag is static, so a copy of this component in a later scene skips setup and
		// reuses the existing ad objects.
		if (!FirstTimeFlag) {
			FirstTimeFlag = true;
			BannerPosLoc = BannerPosition.ToString ();
			AccountNameLoc = GameAccount.ToString ();
			GameGenreLoc = GameGenre.ToString ();
			AMBannerLoc = PSBannerID;
			AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
			GooglePackageLoc = GooglePackage;

			InitializeAdmobBanner ();
			InitializeAdmobInterstitial ();
			InitializeUnityAds ();
			InitializeChartboost ();
		}
	}

	static void InitializeAdmobBanner ()
	{
		// BannerPosLoc holds the enum name, so only the value named Top places the banner at the
		// top; any other value puts it at the bottom.
		if (BannerPosLoc.Equals ("Top")) {
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		} else {
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
		}

		// Load a banner ad
		banner.LoadAd (createAdRequest ());
		// Show banner Ad
		banner.Show ();
	}
	
	/// <summary>
	/// Replaces the stored interstitial with a newly loaded one, and ShowAdmobInterstitial shows
	/// whichever was loaded last.
	/// </summary>
	public static void InitializeAdmobInterstitial ()
	{
		interstitial = new InterstitialAd (AMInterstitialLoc);
		interstitial.LoadAd (createAdRequest ());
	}

	public static void ShowAdmobInterstitial ()
	{
		interstitial.Show ();
	}

	private static AdRequest createAdRequest ()
	{
		// Requests are tagged for child-directed treatment only when the genre name is Game2D;
		// Game3D and any other value build a plain request.
		if (GameGenreLoc.Equals ("Game2D")) {
			return new AdRequest.Builder ()
				.TagForChildDirectedTreatment (tagForChildDirectedTreatment: true)
					.Build ();
		} else if (GameGenreLoc.Equals ("Game3D")) {
			return new AdRequest.Builder ()
				.Build ();
		}
		return new AdRequest.Builder ()
			.Build ();
	}

	public static void VisibleAdmob ()
	{
		banner.Show ();
	}
	
	public static void HideAdmob ()
	{
		banner.Hide ();
	}

	//------------For Unity Ads---------------//
	public void InitializeUnityAds ()
	{
		// Skipped on platforms where Unity Ads is not supported.
		if (Advertisement.isSupported) {
			Advertisement.Initialize (AndroidUnityIDLoc);
		}
	}

	public static void ShowUnityAd ()
	{
		// Falls back to the AdMob interstitial when no Unity ad is ready.
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else {
			ShowAdmobInterstitial ();
		}
	}
	//-------------------------------//

	//------------For chartboost---------------//	
	void InitializeChartboost ()
	{
		// Caches an interstitial at the default location so that ShowChartboost can display it
		// later.
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
	public static void ShowChartboost ()
	{
		Chartboost.showInterstitial (CBLocation.Default);
	}

	//----------------------------------//

	//------------For social links-----------//

	public static void RateUs ()
	{
		// Ignored while the exit dialog is open; otherwise opens the store page for the package ID
		// copied in Start.
		if (!GameManager.Instance.b_ExitDialogEnable) {

			Application.OpenURL ("market://details?id=" + GooglePackageLoc);			
			
		}
	}

	public static void LoadMoreFun ()
	{

		if (!GameManager.Instance.b_ExitDialogEnable) {
			
			// Maps the account enum name to a store publisher search; a name that matches no
			// branch opens nothing.
			if (AccountNameLoc.Equals ("JalvaNex")) {
				
				Application.OpenURL ("market://search?q=pub:JalvaNex");	
				
			} else if (AccountNameLoc.Equals ("DorralorStudio")) {
				
				Application.OpenURL ("market://search?q=pub:Dorralor Studio");	
				
			} else if (AccountNameLoc.Equals ("BrameFen")) {
				
				Application.OpenURL ("market://search?q=pub:BrameFen");	
				
			} else if (AccountNameLoc.Equals ("TalriZa")) {

				Application.OpenURL ("market://search?q=pub:TalriZa");	
				
			} else if (AccountNameLoc.Equals ("BrataLio")) {

				Application.OpenURL ("market://search?q=pub:Top 3D Gamers");	

			} else if (AccountNameLoc.Equals ("SelvaLin")) {

				Application.OpenURL ("market://search?q=pub:SelvaLin");	
				
			} else if (AccountNameLoc.Equals ("RenbeBex")) {

				Application.OpenURL ("market://search?q=pub:RenbeBex");	
				
			}
		}
		
	}
	//--------------------------------------//
}
