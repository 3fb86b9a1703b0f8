// A stand-in for the Google Mobile Ads SDK: no ad network is reached; each ad prints one line of
// what it shows.
using System;

namespace GoogleMobileAds.Api;

public static class MobileAds
{
	public static void Initialize(string appId) => Console.WriteLine("Mobile ads: started for " + appId);
}

public class AdRequest
{
	public class Builder
	{
		public AdRequest Build() => new AdRequest();
	}
}

public class AdSize
{
	public static readonly AdSize Banner = new AdSize();
}

public class BannerView
{
	readonly string unitId;
	readonly AdPosition position;

	public BannerView(string adUnitId, AdSize adSize, AdPosition position)
	{
		unitId = adUnitId;
		this.position = position;
	}

	public void LoadAd(AdRequest request) => Console.WriteLine("Banner " + unitId + ": shown at " + position);

	public void Hide() => Console.WriteLine("Banner " + unitId + ": hidden");

	public void Destroy() => Console.WriteLine("Banner " + unitId + ": destroyed");
}

public class InterstitialAd
{
	readonly string unitId;
	bool loaded;

	public InterstitialAd(string adUnitId) => unitId = adUnitId;

	public void LoadAd(AdRequest request) => loaded = true;

	public bool IsLoaded() => loaded;

	public void Show()
	{
		if (!loaded) return;
		loaded = false;
		Console.WriteLine("Interstitial " + unitId + ": shown");
	}

	public void Destroy()
	{
		loaded = false;
		Console.WriteLine("Interstitial " + unitId + ": destroyed");
	}
}

public class Reward : EventArgs
{
}

public class RewardBasedVideoAd
{
	public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

	public event EventHandler<Reward> OnAdRewarded;

	string unitId;

	/// <summary>
	/// Here loading ends at once, and the reward is raised inside Show before it returns. The real
	/// SDK loads over the network and rewards only after the video has been watched.
	/// </summary>
	public void LoadAd(AdRequest request, string adUnitId) => unitId = adUnitId;

	public bool IsLoaded() => unitId != null;

	// Plays the loaded video to its end, then rewards it.
	public void Show()
	{
		if (unitId == null) return;
		Console.WriteLine("Rewarded video " + unitId + ": played");
		unitId = null;
		if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
	}
}
