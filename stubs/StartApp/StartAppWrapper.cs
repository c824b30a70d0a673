// Stand-in for the StartApp ad SDK: no ad network. showAd writes to the console and counts.
using System;

namespace StartApp {
	public static class StartAppWrapper {
		public static int adsShown;
		public static void loadAd() {}
		public static void showAd() {
			adsShown++;
			Console.WriteLine("StartApp stand-in: ad shown");
		}
	}
}
