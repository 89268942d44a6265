/*
 * Loads and shows AdMob rewarded videos, reached through the static instance set in Awake. Start
 * requests the first ad. ShowVideoAd stores the reward callback and either shows a loaded ad at
 * once or re-requests and polls through AdCheck. The rewarded handler runs the callback and counts
 * the view, and closing an ad triggers a reload.
 */
using UnityEngine;
using System.Collections;
using System;

public class GoogleAdmobManager : MonoBehaviour
{
	public static GoogleAdmobManager instance;
	public string android_id;
	public string ios_id;

	GoogleMobileAds.Api.RewardBasedVideoAd rewardAd;
	bool isRewardSet = false;
	bool isChecking = false;

	static GiveReward RewardCallBack;

	void Awake()
	{
		instance = this;
	}

	public void Start()
	{
		RequestAd();
	}

	void RequestAd()
	{
		string ad_id = string.Empty;

		ad_id = android_id;

		rewardAd = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		rewardAd.LoadAd(request, ad_id);

		// RequestAd runs again after failed shows and closes, so this flag keeps the handlers from
		// being attached more than once.
		if (!isRewardSet)
		{
			rewardAd.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
			rewardAd.OnAdFailedToLoad += this.HandleRewardBaseVideoFailed;
			rewardAd.OnAdClosed += this.HandleRewardBaseVideoClosed;
			isRewardSet = true;
		}
	}

	public void ShowVideoAd(GiveReward RewardCallBack_)
	{
		if (!isChecking)
		{
			RewardCallBack = RewardCallBack_;

			//laod failed
			if (!rewardAd.IsLoaded())
			{
				RequestAd();

				GlobalMessageSystem.instance.ShowMessage("Waiting for ADs...");

				StartCoroutine(AdCheck());
			}
			else
			{
				rewardAd.Show();
			}
		}
	}

	public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
	{
		RewardCallBack();
		PlayerData.Quest_VideoShowCount++;
	}

	public void HandleRewardBaseVideoFailed(object sender, GoogleMobileAds.Api.AdFailedToLoadEventArgs e)
	{
	}

	public void HandleRewardBaseVideoClosed(object sender, EventArgs e)
	{
		if (!rewardAd.IsLoaded())
		{
			RequestAd();
		}
	}

	private IEnumerator AdCheck()
	{
		isChecking = true;
		float timer = 0;
		// Polls every 0.1 s; after about 3 s without a loaded ad it reports failure and clears
		// isChecking so ShowVideoAd can be tried again.
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			timer += 0.1f;

			if (rewardAd.IsLoaded())
			{
				break;
			}
			if (timer > 3)
			{
				GlobalMessageSystem.instance.ShowMessage(GlobalMessageType.AdFailed);

				isChecking = false;
				yield break;
			}
		}

		isChecking = false;
		rewardAd.Show();
	}
}
