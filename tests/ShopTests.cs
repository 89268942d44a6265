/*
 * Presses shop rewards and sets up the video ad services for each case. Advertisement.SetTestAd
 * sets whether Unity Ads initializes, whether an ad is ready and how it ends. SetTestLoadFails
 * makes AdMob loads fail. Without those calls a Unity ad is ready and finishes. Results are read
 * from the jewel and HP texts, the global message, the quest counter and the cooldown timers.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The shop: rewards by video ad through Unity Ads or AdMob, and their cooldowns.
public class ShopTests
{
	static string Message
	{
		get { return Game.Text("GlobalMessageSystem.txt_Message"); }
	}

	[Fact]
	public void AWatchedAdGivesJewelsAndTheButtonCoolsDown()
	{
		Game.Start("Language=1 first=0");
		// Category 4 is the shop, by the order of MainMenuType.
		Game.Run("press CryingUISystem OnClickMainMenuCategory 4", "press Menu_Shop OnClickJewelReward");

		Assert.Equal("5", Game.Text("CryingUISystem.txt_Jewel"));
		Assert.Equal("5", Game.Text("CryingUISystem.txt_JewelCollection"));
		Assert.Equal(1, PlayerPrefs.GetInt("Quest_VideoShowCount"));
		Assert.True(Game.Find("Menu_Shop.element_Jewel.go_Condition").activeSelf);
		Assert.Equal("05:00", Game.Text("Menu_Shop.element_Jewel.txt_Time"));

		// Two seconds into the five-minute cooldown the timer reads 04:58, and a second press adds
		// no jewels. 2 + 298 = 300 seconds ends the cooldown.
		Game.Run("wait 2", "press Menu_Shop OnClickJewelReward");
		Assert.Equal("04:58", Game.Text("Menu_Shop.element_Jewel.txt_Time"));
		Assert.Equal("5", Game.Text("CryingUISystem.txt_Jewel"));

		Game.Run("wait 298");
		Assert.False(Game.Find("Menu_Shop.element_Jewel.go_Condition").activeSelf);
	}

	[Fact]
	public void WithoutAUnityAdAdMobServesWaitsForItsLoadOrFails()
	{
		Game.Start("Language=1 first=0");
		// Unity Ads is initialized but has no ad ready, so the reward has to come from AdMob.
		Advertisement.SetTestAd(true, false, ShowResult.Finished);
		Game.Run("press Menu_Shop OnClickHpReward");
		Assert.Equal("1.0A", Game.TotalHp);
		Assert.Equal("05:00", Game.Text("Menu_Shop.element_Hp.txt_Time"));

		// Failing and then working again drops the loaded AdMob ad. The next press must wait for a
		// new load, which arrives within 0.2 seconds.
		RewardBasedVideoAd.Instance.SetTestLoadFails(true);
		RewardBasedVideoAd.Instance.SetTestLoadFails(false);
		Game.Run("press Menu_Shop OnClickJewelReward");
		Assert.Equal("Waiting for ADs...", Message);
		Assert.Equal("0", Game.Text("CryingUISystem.txt_Jewel"));
		Game.Run("wait 0.2");
		Assert.Equal("5", Game.Text("CryingUISystem.txt_Jewel"));

		Game.Start("Language=1 first=0");
		Advertisement.SetTestAd(true, false, ShowResult.Finished);
		RewardBasedVideoAd.Instance.SetTestLoadFails(true);
		// With loads failing, the waiting message is still up at 2.9 seconds and has been replaced
		// by the error at 3.2 seconds.
		Game.Run("press Menu_Shop OnClickJewelReward", "wait 2.9");
		Assert.Equal("Waiting for ADs...", Message);
		Game.Run("wait 0.3");
		Assert.Equal("Network error or ads per day exceeded", Message);
		Assert.Equal("0", Game.Text("CryingUISystem.txt_Jewel"));
	}

	[Fact]
	public void AnAdEndedEarlyOrNotInitializedGivesNothing()
	{
		Game.Start("Language=1 first=0");
		Advertisement.SetTestAd(true, true, ShowResult.Skipped);
		Game.Run("press Menu_Shop OnClickJewelReward");
		Assert.Equal("Video does not ended completely", Message);
		Assert.Equal("0", Game.Text("CryingUISystem.txt_Jewel"));
		Assert.Equal(0, PlayerPrefs.GetInt("Quest_VideoShowCount"));

		// Initialize now leaves isInitialized false, so the press reports no connection and starts
		// no cooldown.
		Advertisement.SetTestAd(false, true, ShowResult.Finished);
		Game.Run("press Menu_Shop OnClickJewelReward");
		Assert.Equal("Please turn on internet\nand retry after few second", Message);
		Assert.False(Advertisement.isInitialized);
		Assert.False(Game.Find("Menu_Shop.element_Jewel.go_Condition").activeSelf);
	}

	[Fact]
	public void TheChangeNeedsEnoughJewels()
	{
		Game.Start("Language=1 first=0 Jewel=9");
		Game.Run("press Menu_Shop OnClickChange");
		Assert.Equal("You need more gems", Message);
		Assert.Equal("0", Game.TotalHp);

		// 9 jewels are refused. At 10 jewels, the change spends all 10 for 3.0A.
		PlayerPrefs.SetInt("Jewel", 10);
		Game.Run("press Menu_Shop OnClickChange");
		Assert.Equal("0", Game.Text("CryingUISystem.txt_Jewel"));
		Assert.Equal("3.0A", Game.TotalHp);
		Assert.Equal("05:00", Game.Text("Menu_Shop.element_Change.txt_Time"));
	}
}
