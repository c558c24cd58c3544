// Stand-in for the Play Games sign-in and achievements behind Unity's Social API: the local user signs
// in at once, as on a desktop, and reports are printed.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine {
	public static class Social {
		class LocalUser : ILocalUser {
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback) {
				authenticated = true;
				callback(true);
			}
		}
		static readonly Dictionary<string, double> progress = new Dictionary<string, double>();
		public static ILocalUser localUser { get; } = new LocalUser();
		public static void ReportProgress(string achievementID, double value, Action<bool> callback) {
			progress[achievementID] = value;
			Console.WriteLine("achievement: " + achievementID + " " + value);
			callback(true);
		}
		public static void ReportScore(long score, string board, Action<bool> callback) {
			Console.WriteLine("leaderboard: " + board + " " + score);
			callback(true);
		}
		public static void ShowAchievementsUI() {
			Console.WriteLine("achievements screen:");
			foreach (KeyValuePair<string, double> p in progress) {
				Console.WriteLine("  " + p.Key + " " + p.Value);
			}
		}
	}
}
