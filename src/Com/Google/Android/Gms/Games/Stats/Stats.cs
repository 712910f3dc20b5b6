/*
 * Declares the player-stats API. loadPlayerStats takes a GoogleApiClient and a flag and returns a
 * PendingResult of a load result. The result interface exposes the loaded PlayerStats alongside
 * the Status it inherits from Result.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Data;
using GooglePlayGames;
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Android;

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats
    {

        Com.Google.Android.Gms.Common.Api.PendingResult<Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }

    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
    {

        Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
    }

}
