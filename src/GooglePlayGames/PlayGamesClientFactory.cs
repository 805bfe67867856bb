/*
 * Returns a DummyClient when running in the Unity editor and an AndroidClient on every other
 * platform.
 */
namespace GooglePlayGames
{
    using GooglePlayGames.Android;
    using GooglePlayGames.BasicApi;
    using UnityEngine;

    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (Application.isEditor)
            {
                return new DummyClient();
            }
            return new AndroidClient();
        }
    }
}
