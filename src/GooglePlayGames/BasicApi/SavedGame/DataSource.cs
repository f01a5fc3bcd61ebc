#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS))
namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Source of the metadata or data in the saved game. Cache can be used to save battery/wifi
    /// when for example metadata has been checked before.
    /// </summary>
    public enum DataSource {
        /// <summary>
        /// Read from the cache if the data is available and not stale, otherwise from the network.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Fetch the most up-to-date data possible from the network.
        /// </summary>
        ReadNetworkOnly,
    }
}
#endif
