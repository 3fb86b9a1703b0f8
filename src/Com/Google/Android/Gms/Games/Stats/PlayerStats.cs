using GooglePlayGames.OurUtils;

namespace Com.Google.Android.Gms.Games.Stats
{
    // Player Stats, including data for use with in-game purchase flows. All elements default to -1 if unknown.
    public interface PlayerStats
    {
        // How long the current session has been (in seconds).
        float getAverageSessionLength();

        // ML probabability that the game will churn in the next 7 days (#NULL if ML disabled).
        float getChurnProbability();

        // How recently the player has played on Google Play Games.
        int getDaysSinceLastPlayed();

        // How many in app purchase sessions the player has had in the past.
        int getNumberOfPurchases();

        // How many sessions the player has had in the past.
        int getNumberOfSessions();

        // Normalized (0 - 1) indicator of the current session length.
        // A low value indicates the player has just started the session, a high value indicates that they have been playing for a while.
        float getSessionPercentile();

        // Normalized (0 - 1) indictor of how much the player has spent in the past.
        // A low value indicates the player has rarely or never spent in the past, a high value indicates that they are a frequent spender.
        float getSpendPercentile();

        //ML probability the player will spend in the next 7 days (#NULL if ML disabled).
        float getSpendProbability();

        //ML probability the player will be in the 90th percentile for spending in the next 7 days (#NULL if ML disabled).
        float getHighSpenderProbability();

        // ML predicted spend between next-day1 and next-day28 (#NULL if ML disabled).
        float getTotalSpendNext28Days();
    } 
}
