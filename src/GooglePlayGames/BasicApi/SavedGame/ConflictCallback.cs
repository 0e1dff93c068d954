/*
 * Callback type receiving a resolver plus both conflicting saved-game versions, each as metadata
 * and bytes.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
	public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
