// Stand-in for the Google Play Games plug-in: client configuration and the small API types the scripts name.
using System;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public static readonly PlayGamesClientConfiguration DefaultConfiguration = new Builder().Build();

        public bool EnableSavedGames { get; private set; }

        public class Builder
        {
            bool savedGames;

            public Builder EnableSavedGames()
            {
                savedGames = true;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration { EnableSavedGames = savedGames };
            }
        }
    }

    public enum CommonStatusCodes
    {
        SuccessCached = -1,
        Success = 0,
        SignInRequired = 4,
        NetworkError = 7,
        InternalError = 8,
        Canceled = 16,
        Timeout = 15,
    }

    /// <summary>
    /// The plug-in's -1 and -4 statuses are left out of this stub.
    /// </summary>
    public enum ResponseStatus
    {
        Success = 1,
        SuccessWithStale = 2,
        InternalError = -2,
        NotAuthorized = -3,
        Timeout = -5,
    }

    public class PlayerStats
    {
        public bool Valid { get; set; }
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
        string Id { get; }
        string Name { get; }
        ulong CurrentCount { get; }
        EventVisibility Visibility { get; }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
        public string InvitationId { get; set; }
    }
}
