// Stand-in for the Unity Ads service (UnityEngine.Advertisements, the legacy static API). Not its code
// and no network: once initialised, an ad "plays" at once and reports its result to the caller's
// callback. The result is Finished unless a test sets StandInResult; the reward is the game's own code.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		/// <summary>Stand-in only: what the next ads report. Host.Reset sets it back to Finished.</summary>
		public static ShowResult StandInResult = ShowResult.Finished;
		/// <summary>Stand-in only: how many ads were shown, by placement ("" for the default one).</summary>
		public static readonly System.Collections.Generic.List<string> StandInShown = new System.Collections.Generic.List<string> ();

		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize (string gameId, bool testMode)
		{
			isInitialized = !string.IsNullOrEmpty (gameId);
		}

		public static bool IsReady () { return isInitialized; }
		public static bool IsReady (string placementId) { return isInitialized; }

		public static void Show () { Show (null, null); }
		public static void Show (string placementId, ShowOptions options)
		{
			if (!isInitialized) {
				if (options != null && options.resultCallback != null) options.resultCallback (ShowResult.Failed);
				return;
			}
			StandInShown.Add (placementId ?? "");
			if (options != null && options.resultCallback != null) options.resultCallback (StandInResult);
		}

		/// <summary>Stand-in only: back to a fresh, uninitialised service.</summary>
		public static void StandInReset ()
		{
			isInitialized = false;
			StandInResult = ShowResult.Finished;
			StandInShown.Clear ();
		}
	}
}
