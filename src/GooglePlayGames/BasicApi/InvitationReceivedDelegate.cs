/*
 * Callback type taking an invitation and a flag telling whether to auto-accept it.
 */
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi {
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
