/*
 * Callback type taking a turn-based match and a flag telling whether to auto-launch it.
 */
namespace GooglePlayGames.BasicApi.Multiplayer {
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
