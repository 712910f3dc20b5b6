/*
 * Declares the result contract: any result type exposes its Status through getStatus.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Data;
using GooglePlayGames;
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Android;

namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {

        Com.Google.Android.Gms.Common.Api.Status getStatus();
    }

}
