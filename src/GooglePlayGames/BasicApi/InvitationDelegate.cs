#if (UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS))
namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// Delegate invoked when an invitation is sent by the server when an invitee has accepted
    /// an invite from another device.
    /// </summary>
    /// <param name="invitation">The invitation.</param>
    /// <param name="shouldAutoAccept">If true the invitation should be immediately accepted.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
#endif
