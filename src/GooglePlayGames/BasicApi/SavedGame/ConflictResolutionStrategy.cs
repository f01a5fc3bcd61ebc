#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS))
namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict resolution strategy to use when resolving conflicts.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Use the saved game with the longest playtime.
        /// </summary>
        UseLongestPlaytime,

        /// <summary>
        /// Use the original version.
        /// </summary>
        UseOriginal,

        /// <summary>
        /// Use the unmerged version.
        /// </summary>
        UseUnmerged,
    }
}
#endif
