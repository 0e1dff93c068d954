// Stand-in for the Google Play Games plug-in (not rebuilt): the types that src/ names, empty.
namespace GooglePlayGames.BasicApi {
	public interface OnStateLoadedListener {
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation {
	}

	public class TurnBasedMatch {
	}
}
