// Stand-in for the Heyzap ads SDK: no network; a fetched rewarded video can be shown once, and the
// host says when the video being shown ends.
using System;

namespace Heyzap {
	public static class HZIncentivizedAd {
		public delegate void AdDisplayListener (string state, string tag);
		static bool available, showing;
		static AdDisplayListener listener;

		public static void Fetch () { available = true; }
		public static bool IsAvailable () => available;
		public static void SetDisplayListener (AdDisplayListener displayListener) { listener = displayListener; }

		public static void Show () {
			Console.WriteLine ("rewarded video shown");
			available = false;
			showing = true;
		}

		public static void End (bool complete) {
			if (!showing)
				return;
			showing = false;
			listener?.Invoke (complete ? "incentivized_result_complete" : "incentivized_result_incomplete", "");
		}
	}

	public static class HZInterstitialAd {
		public static void Show () { Console.WriteLine ("interstitial shown"); }
	}
}
