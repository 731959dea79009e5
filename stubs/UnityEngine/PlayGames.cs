// Stand-in declarations for the Google Play Games types that src/PlayGames names: nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Empty bodies; the real types have members.
    /// </summary>
    public class Status { }
    public class PendingResult<T> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
    public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayerStats { }
    public class PlayGamesClientConfiguration { }
    public enum CommonStatusCodes { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
    public class TokenClient { }
}
