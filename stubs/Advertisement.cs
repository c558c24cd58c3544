// Stand-in for Unity Ads: ready once initialised; showing an ad prints so.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialised;
		public static void Initialize(string gameId) {
			initialised = true;
			Console.WriteLine("ads initialised: " + gameId);
		}
		public static bool IsReady() => initialised;
		public static void Show() {
			Console.WriteLine("ad shown");
		}
	}
}
