// Stand-in for the StartApp ad SDK's wrapper: prints what would be loaded and shown.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd() { PlayerLoop.Print("[ad] StartApp: load ad"); }
		public static void showAd(bool exitOnClose) { PlayerLoop.Print("[ad] StartApp: show ad"); }
		public static void doHome() { PlayerLoop.Print("[ad] StartApp: home"); }
	}
}
