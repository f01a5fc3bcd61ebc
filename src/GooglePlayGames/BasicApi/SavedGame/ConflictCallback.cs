#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS))
namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Callback invoked when conflicts are detected after a save.
    /// The callback must invoke ResolveConflict.
    /// </summary>
    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original,
                                          byte[] originalData, ISavedGameMetadata unmerged,
                                          byte[] unmergedData);
}
#endif
