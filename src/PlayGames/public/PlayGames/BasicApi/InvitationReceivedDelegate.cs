using System;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate that represents a function that gets called when an invitation is received. Note 
    /// that imutable members of T may be accessed only from within the callback.
    /// </summary>
    /// <param name="invitation">Invitation to consider.</param>
    /// <param name="shouldAutoAccept">whether or not to automatically start the game with this 
    /// invitation or not.</param>
    public delegate void InvitationReceivedDelegate(
        GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, 
        bool shouldAutoAccept);
}
