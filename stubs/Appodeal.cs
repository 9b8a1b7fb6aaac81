// Stand-in for the Appodeal ads SDK, an ad service (not its code): it serves a blank rewarded
// video to the listener once initialised for that ad type.
namespace AppodealAds.Unity.Common
{
	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded ();
		void onRewardedVideoFailedToLoad ();
		void onRewardedVideoShown ();
		void onRewardedVideoClosed (bool isFinished);
		void onRewardedVideoFinished (int amount, string name);
	}
}

namespace AppodealAds.Unity.Api
{
	using AppodealAds.Unity.Common;

	public static class Appodeal
	{
		public const int INTERSTITIAL = 3;
		public const int REWARDED_VIDEO = 128;
		static int ready;
		static IRewardedVideoAdListener rewarded;

		public static void disableLocationPermissionCheck () { }

		public static void initialize (string appKey, int adTypes)
		{
			ready |= adTypes;
			Loaded ();
		}

		public static void setRewardedVideoCallbacks (IRewardedVideoAdListener listener)
		{
			rewarded = listener;
			Loaded ();
		}

		static void Loaded ()
		{
			if (rewarded != null && canShow (REWARDED_VIDEO)) rewarded.onRewardedVideoLoaded ();
		}

		public static bool canShow (int adTypes) { return (ready & adTypes) == adTypes; }

		public static bool show (int adTypes)
		{
			if (!canShow (adTypes)) return false;
			if (adTypes == REWARDED_VIDEO && rewarded != null) {
				rewarded.onRewardedVideoShown ();
				rewarded.onRewardedVideoFinished (0, "");
				rewarded.onRewardedVideoClosed (true);
			}
			return true;
		}
	}
}
