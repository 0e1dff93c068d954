/*
 * Three ways to settle a save conflict: longest playtime, original or unmerged.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
	public enum ConflictResolutionStrategy {
		UseLongestPlaytime = 0,
		UseOriginal = 1,
		UseUnmerged = 2,
	}
}
