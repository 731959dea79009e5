/*
 * Gathers the native-client operations: popup gravity on an API client pointer, platform
 * configuration from client settings, player stats through a callback and token clients.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;
using System;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);

        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        TokenClient CreateTokenClient(bool reset);
    }
}
