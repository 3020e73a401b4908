// Stand-in for the ad service (UnityEngine.Advertisements): supported, ready once initialized; Show plays the
// rewarded video at once and reports it finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		private static bool initialized;

		public static bool isSupported
		{
			get { return true; }
		}

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady()
		{
			return initialized;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("ads: rewarded video played (" + zoneId + ")");
			options.resultCallback?.Invoke(ShowResult.Finished);
		}

		internal static void Reset()
		{
			initialized = false;
		}
	}
}
