/*
 * Read-only saved-game properties: open state, file name, description, cover image URL, total play
 * time and last-modified time.
 */
using System;

namespace GooglePlayGames.BasicApi.SavedGame {
	public interface ISavedGameMetadata {
		bool IsOpen { get; }
		string Filename { get; }
		string Description { get; }
		string CoverImageURL { get; }
		TimeSpan TotalTimePlayed { get; }
		DateTime LastModifiedTimestamp { get; }
	}
}
