// Stand-ins for two video ad services, Unity Ads and Google AdMob: no network, test ads only.
// Once initialized a Unity ad is ready and, shown, calls back Finished; an AdMob ad loads at once and,
// shown, rewards then closes. Only a test's own call (SetTestAd, SetTestLoadFails) makes either one
// unready, fail to load or end an ad early.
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
		static bool initializes;
		static bool ready;
		static ShowResult result;

		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = initializes;
		}

		public static bool IsReady()
		{
			return isInitialized && ready;
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			showOptions.resultCallback(result);
		}

		// For tests: whether Initialize works (as with no network), whether an ad is ready, how it ends.
		public static void SetTestAd(bool initializes_, bool ready_, ShowResult result_)
		{
			initializes = initializes_;
			isInitialized = isInitialized && initializes_;
			ready = ready_;
			result = result_;
		}

		internal static void Reset()
		{
			isInitialized = false;
			SetTestAd(true, true, ShowResult.Finished);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class Reward : EventArgs
	{
		public string Type = "test";
		public double Amount = 1;
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class RewardBasedVideoAd
	{
		bool loaded;
		bool loadFails;

		public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();

		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd(AdRequest request, string adUnitId)
		{
			loaded = !loadFails;
			if (loadFails)
			{
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
			}
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (loaded)
			{
				loaded = false;
				OnAdRewarded?.Invoke(this, new Reward());
				OnAdClosed?.Invoke(this, EventArgs.Empty);
			}
		}

		// For tests: loading fails from now on (and what was loaded is gone), or works again.
		public void SetTestLoadFails(bool fails)
		{
			loadFails = fails;
			loaded = loaded && !fails;
		}
	}
}
