/*
 * Shows a Unity Ads video and rewards only a finished view through OnAdsShowResultCallBack. When
 * Unity Ads is initialized but not ready, it falls back to GoogleAdmobManager.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdSystem : MonoBehaviour
{
	private static ShowOptions unityAdsOption = new ShowOptions();
	private static GiveReward RewardCallBack;

	public static void Init()
	{
		// The second argument turns on Unity Ads test mode.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
		unityAdsOption.resultCallback = OnAdsShowResultCallBack;
	}

	public static void ShowAd(GiveReward RewardCallBack_)
	{
		RewardCallBack = RewardCallBack_;
		
		if (Advertisement.isInitialized)
		{
			if (Advertisement.IsReady())
			{
				Advertisement.Show(null, unityAdsOption);
			}
			else
			{
				GoogleAdmobManager.instance.ShowVideoAd(RewardCallBack_);
			}
		}
		else
		{
			// Starts initialization and asks the player to retry, without showing anything now.
			Init();

			GlobalMessageSystem.instance.ShowMessage("Please turn on internet\nand retry after few second");
		}
	}

	private static void OnAdsShowResultCallBack(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			RewardCallBack();
			PlayerData.Quest_VideoShowCount++;
		}
		else
		{
			GlobalMessageSystem.instance.ShowMessage(GlobalMessageType.AdNotFinished);
		}
	}
}
