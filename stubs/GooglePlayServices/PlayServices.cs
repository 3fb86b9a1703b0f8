// A stand-in for Google Play services' own types that the Play Games binding interfaces name.
// Nothing calls them; they only let those interfaces compile.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public class GoogleApiClient
	{
	}

	public class PendingResult<R>
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject
	{
	}
}

namespace GooglePlayGames.OurUtils
{
	internal static class Placeholder
	{
	}
}
