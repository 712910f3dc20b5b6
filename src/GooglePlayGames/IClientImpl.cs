/*
 * Platform hooks the client needs: a TokenClient for a player id (optionally reset), PlayerStats
 * loaded through a native API client pointer with a status callback, and a PlatformConfiguration.
 */
namespace GooglePlayGames {
    using System;
    using GooglePlayGames.BasicApi;
    using UnityEngine;
    using GooglePlayGames.Native.PInvoke;

    internal interface IClientImpl {

        TokenClient CreateTokenClient(string playerId, bool reset);

        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        PlatformConfiguration CreatePlatformConfiguration();
    }
}
