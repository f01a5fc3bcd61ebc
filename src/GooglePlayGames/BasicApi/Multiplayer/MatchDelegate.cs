#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS))
namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Delegate invited when <see cref="IRealTimeMultiplayerClient" /> or
    /// <see cref="ITurnBasedMultiplayerClient" /> requests to present a match. If false, the
    /// launched application must directly tell the respective client to display the match's user
    /// interface when appropriate. If true, it is not necessary to display the match's user
    /// interface immediately. It is, however, recommended to do so to avoid interruption.
    /// </summary>
    /// <param name="match">The requested match to display.</param>
    /// <param name="shouldAutoLaunch">
    /// If true, the client will be in the Waiting state. A launching application must
    /// display this match as per the documentation of <see cref="IRealTimeMultiplayerClient" /> or
    /// <see cref="ITurnBasedMultiplayerClient" />.
    /// </param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
#endif
