// Stand-in for the Google Play Games plug-in: native/Android-side types that the carried fragments name.
using System;
using Com.Google.Android.Gms.Common.Api;

namespace GooglePlayGames.OurUtils
{
    internal static class PluginLog
    {
        internal static bool DebugLogEnabled;

        internal static void d(string message)
        {
            if (DebugLogEnabled) UnityEngine.Debug.Log(" [Play Games Plugin] " + message);
        }
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
        public IntPtr Handle { get; set; }
    }
}

namespace GooglePlayGames.Android
{
    internal static class JavaClasses
    {
        internal const string UnityPlayer = "com.unity3d.player.UnityPlayer";
    }
}

namespace Com.Google.Android.Gms.Common.Data
{
    internal interface Freezable<T>
    {
        T freeze();
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
        readonly int code;

        public Status(int statusCode) { code = statusCode; }

        public bool isSuccess() { return code <= 0; }
    }

    public class GoogleApiClient
    {
    }

    public class PendingResult<R> where R : Result
    {
        readonly R result;

        public PendingResult(R result) { this.result = result; }

        /// <summary>
        /// Calls back at once with the constructor's result; the Android one waits until the result
        /// is ready.
        /// </summary>
        public void setResultCallback(ResultCallback<R> callback) { callback.onResult(result); }
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject : Stats_LoadPlayerStatsResult
    {
        /// <summary>
        /// Always success, with empty stats.
        /// </summary>
        public Status getStatus() { return new Status(0); }

        public PlayerStats getPlayerStats() { return new PlayerStats(); }
    }
}
