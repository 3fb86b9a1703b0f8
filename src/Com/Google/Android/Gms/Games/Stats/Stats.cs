namespace Com.Google.Android.Gms.Games.Stats
{
    using GooglePlayGames.OurUtils;

    using Com.Google.Android.Gms.Common.Api;

    // Encapsulates Player Stats.
    public interface Stats
    { 
        // Asynchronously load current stats for the player.
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    } // Stats

    /// <summary>
    /// Result of a stats load; check getStatus() before reading the stats, which may be null on
    /// error.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result 
    {
        // Gets the Player Stats in the result. May be null if there was an error, use getStatus() to determine if an error occurred first.
        PlayerStats getPlayerStats();
    }
}
