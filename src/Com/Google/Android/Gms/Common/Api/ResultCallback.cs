/*
 * Callback contract that receives a finished result; the type parameter must implement Result.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Data;
using GooglePlayGames;
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Android;

namespace Com.Google.Android.Gms.Common.Api
{
    public interface ResultCallback<R> where R : Result
    {

        void onResult(R arg_Result_1);
    }

}
