// A stand-in for Unity Ads: no ad network is reached; an ad shown prints one line.
using System;

namespace UnityEngine.Advertisements;

public static class Advertisement
{
	public static void Show() => Console.WriteLine("Unity ad: shown");
}
