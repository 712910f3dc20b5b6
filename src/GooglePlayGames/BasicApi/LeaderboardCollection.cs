/*
 * Selects which leaderboard collection to read: public (1) or social (2).
 */
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection
    {

        Public = 1,
        Social = 2,
    }
}
