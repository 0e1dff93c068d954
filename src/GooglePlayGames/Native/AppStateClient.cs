/*
 * Slot-indexed state calls: load a slot or write bytes to it, each reporting back through a
 * listener.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Native {
	internal interface AppStateClient {
		void LoadState(int slot, OnStateLoadedListener listener);
		void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
	}
}
