/*
 * Runs three shop offers, each with a 300 s cooldown: an ad reward of 5 jewels, an ad reward of
 * HP, and an exchange of 10 jewels for HP. Ad rewards are granted in the callback passed to
 * AdSystem.ShowAd. Every grant then sets its cooldown and starts a CryingUISystem routine for its
 * element, which counts the cooldown down.
 */
using UnityEngine;

public class Menu_Shop : MainMenu
{
	public Element_Shop element_Jewel;
	public Element_Shop element_Hp;
	public Element_Shop element_Change;

	// seconds, counted down by CryingUISystem
	public int remainCoolTimeJewel;
	public int remainCoolTimeHp;
	public int remainCoolTimeChange;

	private const int coolTime = 300;
	private const int rewardJewel = 5;
	private const int rewardHpPerCry = 1000;
	private const int changeJewel = 10;
	private const int changeHpPerCry = 3000;

	//========================================================================================
	public void OnClickJewelReward()
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);

		// A click during the cooldown only plays the tap sound.
		if (remainCoolTimeJewel == 0)
		{
			AdSystem.ShowAd(GiveJewelReward);
		}
	}

	//========================================================================================
	void GiveJewelReward()
	{
		PlayerData.Jewel += rewardJewel;
		CryingUISystem.instance.RefreshJewel();

		remainCoolTimeJewel = coolTime;
		CryingUISystem.instance.StartStoreJewelRoutine(element_Jewel);
	}

	//========================================================================================
	public void OnClickHpReward()
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);

		if (remainCoolTimeHp == 0)
		{
			AdSystem.ShowAd(GiveHpReward);
		}
	}

	//========================================================================================
	void GiveHpReward()
	{
		// The reward is the per-cry HP amount scaled by 1000; the exchange below scales it by
		// 3000.
		PlayerData.GainHp(PlayerData.hpPerCry_Original.Clone().Mult(rewardHpPerCry));
		CryingUISystem.instance.RefreshTotal();

		remainCoolTimeHp = coolTime;
		CryingUISystem.instance.StartStoreHeartRoutine(element_Hp);
	}

	//========================================================================================
	public void OnClickChange()
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);

		// The cooldown is checked before the jewels, so no message is shown while it runs.
		if (remainCoolTimeChange > 0)
		{
			return;
		}
		if (PlayerData.Jewel < changeJewel)
		{
			GlobalMessageSystem.instance.ShowMessage(GlobalMessageType.NotEnoughJewel);
			return;
		}

		// With 12 jewels, 2 are left after the exchange.
		PlayerData.Jewel -= changeJewel;
		CryingUISystem.instance.RefreshJewel();
		PlayerData.GainHp(PlayerData.hpPerCry_Original.Clone().Mult(changeHpPerCry));
		CryingUISystem.instance.RefreshTotal();

		remainCoolTimeChange = coolTime;
		CryingUISystem.instance.StartStoreChangeRoutine(element_Change);
	}
}
