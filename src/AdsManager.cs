/*
 * Wraps Google Mobile Ads (a banner, an interstitial and a rewarded video) plus one Unity Ads call
 * behind a scene singleton. Start initializes the SDK, creates the banner view and loads an
 * interstitial and a rewarded video. The public Show methods for the interstitial and the rewarded
 * video only raise a flag. Update checks every frame and shows the ad once it is loaded and its
 * flag is set, then clears the flag and loads the next ad. A completed rewarded video adds coins
 * through DataManager.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour
{

	public static AdsManager instance = null;

	/// <summary>
	/// The interstitial and rewarded loaders both reuse this one request; ShowBannerAd builds its
	/// own local request instead.
	/// </summary>
	private AdRequest request;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private RewardBasedVideoAd rewardBasedVideo;
	/// <summary>
	/// A flag raised before the ad finishes loading stays set, so the ad is shown on the first
	/// frame that it is ready.
	/// </summary>
	private bool showRewardedVideoAd = false;
	private bool showInterestialAd = false;

	private int diesForVideoAdToPlay = 4;

	private string admobAppId = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";
	private string bannerAdUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";
	private string interstitialAdUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";
	private string rewardedVideoAdUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/REWARDED_UNIT_ID";

	void Awake ()
	{
		// The first instance to wake becomes the shared one, and any later copy destroys its whole
		// GameObject.
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
	}

	// Use this for initialization
	void Start ()
	{
		InitializeMobileAdsSdk ();
		SetupBannerAd ();
		SetupInterstitialAd ();
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		SetupRewardBasedVideo ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		ViewInterstitial();
		ViewRewardedVideoAd();
	}

	void InitializeMobileAdsSdk ()
	{
		MobileAds.Initialize (admobAppId);
	}

	void SetupBannerAd ()
	{
		// The banner view is only created here and never loaded, so nothing shows until
		// ShowBannerAd is called.
		bannerView = new BannerView (bannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
	}

	public void ShowBannerAd ()
	{
		if (bannerView != null) {
			// Any earlier banner is destroyed first, so repeated calls leave only one view alive.
			bannerView.Destroy ();
		}
		bannerView = new BannerView (bannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder ().Build ();
		bannerView.LoadAd (request);
	}

	void SetupRewardBasedVideo ()
	{
		request = new AdRequest.Builder ().Build ();
		rewardBasedVideo.LoadAd (request, rewardedVideoAdUnitId);
	}

	void ViewRewardedVideoAd ()
	{
		if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded () && showRewardedVideoAd) {
			showRewardedVideoAd = false;
			rewardBasedVideo.Show ();
			// Loading again right away keeps a rewarded video ready for the next request.
			SetupRewardBasedVideo ();
		}
	}

	public void ShowRewardedVideoAd ()
	{
		showRewardedVideoAd = true;
	}

	public void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		DataManager.instance.AddCoins(25);
	}

	public void SetupInterstitialAd ()
	{
		request = new AdRequest.Builder ().Build ();
		interstitial = new InterstitialAd (interstitialAdUnitId);
		interstitial.LoadAd (request);
	}

	public void ViewInterstitial ()
	{
		if (interstitial != null && interstitial.IsLoaded () && showInterestialAd) {
			showInterestialAd = false;
			interstitial.Show ();
			// An interstitial shows only once, so the next one is loaded right after showing.
			SetupInterstitialAd ();
		}
	}

	public void ShowInterestialAd ()
	{
		showInterestialAd = true;
	}

	public void ShowUnityAd()
	{
		Advertisement.Show();
	}


	void OnDisable ()
	{
		// The banner is nulled here, so OnDestroy then skips its own banner branch.
		if (bannerView != null) {
			bannerView.Hide ();
			bannerView.Destroy ();
			bannerView = null;
		}
	}

	void OnDestroy ()
	{
		if (rewardBasedVideo != null) {
			rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		}
		if (bannerView != null) {
			bannerView.Hide ();
		}
		if (interstitial != null) {
			interstitial.Destroy ();
		}
	}

}
