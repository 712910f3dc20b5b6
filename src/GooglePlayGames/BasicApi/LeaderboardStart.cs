/*
 * Selects where a leaderboard page starts: top scores, or centered on the player.
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart
    {
        TopScores = 1,

        PlayerCentered = 2,
    }
}
