// Stand-in for the Unity ads service: always supported and ready once initialized; Show prints
// that an ad was shown and reports it finished.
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
		static bool inicialitzat;

		public static bool isSupported
		{
			get { return true; }
		}

		public static void Initialize(string gameId, bool testMode)
		{
			inicialitzat = true;
		}

		public static bool IsReady(string placementId)
		{
			return inicialitzat;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("Ad shown");
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(ShowResult.Finished);
			}
		}
	}
}
