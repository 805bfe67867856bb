// Stand-in for the Google Play Games plug-in's clients: the interface, the dummy client and the
// Android client, with no members beyond what the game calls.
namespace GooglePlayGames.BasicApi
{
    public interface IPlayGamesClient { }
    public class DummyClient : IPlayGamesClient { }
}

namespace GooglePlayGames.Android
{
    public class AndroidClient : GooglePlayGames.BasicApi.IPlayGamesClient { }
}
