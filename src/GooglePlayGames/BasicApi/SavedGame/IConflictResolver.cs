/*
 * Contract through which a conflict handler passes the saved-game metadata it has chosen.
 */
namespace GooglePlayGames.BasicApi.SavedGame {
	public interface IConflictResolver {
		void ChooseMetadata(ISavedGameMetadata chosenMetadata);
	}
}
