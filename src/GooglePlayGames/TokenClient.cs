/*
 * Account access: email returned directly or through a status callback, an access token, an ID
 * token for a server client id, and a rationale setter.
 */
namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;

    internal interface TokenClient
    {

        string GetEmail();
        void GetEmail(Action<CommonStatusCodes, string> callback );

        string GetAccessToken();

        void GetIdToken(String serverClientId, Action<string> idTokenCallback);

        void SetRationale(string rationale);
    }
}
