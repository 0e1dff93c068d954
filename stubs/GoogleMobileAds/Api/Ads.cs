// Stand-in for the Google Mobile Ads plug-in (not rebuilt, no ad network): AdRequest, AdSize,
// BannerView and InterstitialAd print what they would show.
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class BannerView {
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
		}

		public void LoadAd(AdRequest request) {
			Debug.Log("admob: banner loaded");
		}

		public void Show() {
			Debug.Log("admob: banner shown");
		}

		public void Hide() {
			Debug.Log("admob: banner hidden");
		}

		public void Destroy() {
			Debug.Log("admob: banner destroyed");
		}
	}

	/// <summary>Loaded once LoadAd ran.</summary>
	public class InterstitialAd {
		bool loaded;

		public InterstitialAd(string adUnitId) {
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			Debug.Log("admob: interstitial shown");
		}
	}
}
