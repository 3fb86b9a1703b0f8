/*
 * Checks the ads manager that the shop scene sets up: each ad request writes its outcome to the
 * console, rewarded videos add coins, a second manager is removed, and destroying the first one
 * tears its ads down.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	public AdsTests()
	{
		GameScene.BuildShop();
		Engine.Frame();
	}

	[Fact]
	public void AdsShowOnRequestAndVideosReward()
	{
		Assert.Contains("Mobile ads: started", log.ToString());
		AdsManager.instance.ShowBannerAd();
		// A single banner request leaves both the shown and destroyed lines in the log.
		Assert.Contains("BANNER_UNIT_ID: shown at Bottom", log.ToString());
		Assert.Contains("BANNER_UNIT_ID: destroyed", log.ToString());

		AdsManager.instance.ShowInterestialAd();
		AdsManager.instance.ShowRewardedVideoAd();
		// The interstitial is not shown at request time; it appears only after the next frame.
		Assert.DoesNotContain("Interstitial", log.ToString());
		Engine.Frame();
		Assert.Contains("INTERSTITIAL_UNIT_ID: shown", log.ToString());
		Assert.Equal(25, DataManager.instance.AvailableCoins);
		AdsManager.instance.ShowInterestialAd();
		Engine.Frame();
		// Splitting on the marker gives one more piece than there are matches, so this asserts two
		// shows.
		Assert.Equal(2, log.ToString().Split("INTERSTITIAL_UNIT_ID: shown").Length - 1);
		AdsManager.instance.ShowRewardedVideoAd();
		Engine.Frame();
		Engine.Frame();
		// The second 25 coins are only checked after two more frames.
		Assert.Equal(50, DataManager.instance.AvailableCoins);

		AdsManager.instance.ShowUnityAd();
		Assert.Contains("Unity ad: shown", log.ToString());
	}

	[Fact]
	public void FirstInstanceStaysAndDestroyingCleansUp()
	{
		AdsManager first = AdsManager.instance;
		GameScene.Add("AdsManager2").AddComponent<AdsManager>();
		Engine.Frame();
		Assert.Same(first, AdsManager.instance);
		Assert.Null(GameObject.Find("AdsManager2"));

		AdsManager.instance.ShowBannerAd();
		Object.Destroy(first.gameObject);
		Engine.Frame();
		Assert.Contains("BANNER_UNIT_ID: hidden", log.ToString());
		Assert.Contains("BANNER_UNIT_ID: destroyed", log.ToString());
		Assert.Contains("INTERSTITIAL_UNIT_ID: destroyed", log.ToString());
		RewardBasedVideoAd.Instance.Show();
		// With the manager gone, showing the video again adds no coins.
		Assert.Equal(0, DataManager.instance.AvailableCoins);
	}
}
