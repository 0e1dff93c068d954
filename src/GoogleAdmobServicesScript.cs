/*
 * Shows Google AdMob banner and interstitial ads from one persistent object that other scripts
 * reach through the static instance. Start builds the bottom banner, picks one of two interstitial
 * unit IDs, begins loading the interstitial and schedules an attempt to show it two seconds later.
 * The banner is loaded again on every ShowbannerAd call and is destroyed when the component is
 * disabled.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class GoogleAdmobServicesScript : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run; MainMenu calls
	/// through it.
	/// </summary>
	public static GoogleAdmobServicesScript instance;

	//Admob
	[SerializeField]
	private string admobId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";

	//Interstitial
	private string admobInterstitialId1 = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID_1";
	private string admobInterstitialId2 = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID_2";

	private string admobInterstitialId;

	private InterstitialAd interstitial;                                            //Interstitial

	private BannerView bannerView;                                                  //Banner


	// Use this for initialization
	void Start () 
	{
		GoogleAdmobServicesScript.instance = this;
		DontDestroyOnLoad (this.gameObject);
		this.bannerView = new BannerView (admobId, AdSize.Banner, AdPosition.Bottom);

		// Random.value lies in [0,1], so about 80% of launches use the first interstitial ID and
		// 20% the second.
		if(UnityEngine.Random.value < 0.8f)
		{
			this.admobInterstitialId = admobInterstitialId1;
		}else
		{
			this.admobInterstitialId = admobInterstitialId2;
		}

		this.interstitial = new InterstitialAd (admobInterstitialId);

		AdRequest request = new AdRequest.Builder ().Build ();

		this.interstitial.LoadAd (request);

		// The ad is shown only if loading has finished within these two seconds; otherwise nothing
		// is shown and no retry is scheduled.
		Invoke ("ShowInterstitialAd", 2.0f);
	}
	private void LoadBannerAd()
	{
		AdRequest request = new AdRequest.Builder ().Build ();
		
		this.bannerView.LoadAd (request);
	}

	private void LoadInterstitialAd()
	{

	}

	internal void ShowbannerAd()
	{
		// Each call sends a new ad request before showing, so repeated calls reload the banner.
		this.LoadBannerAd ();
		this.bannerView.Show ();
	}

	internal void HidebannerAd()
	{
		this.bannerView.Hide ();
	}

	internal void ShowInterstitialAd()
	{
		this._showInterstitial();
	}

	private void _showInterstitial ()
	{
		Debug.Log ("In _showInterstitial() ");
		Debug.Log ("Is inst loaded = " + interstitial.IsLoaded() );
		if (this.interstitial.IsLoaded ()) {
			this.interstitial.Show ();
			Debug.Log("insti shown");
		}
	}

	void OnDisable()
	{
		this.bannerView.Destroy ();
	}
}
