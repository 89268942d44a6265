/*
 * Checks scene setup and the HUD by calling methods by name, stepping time, and reading anchored
 * positions, active flags, texts, colours and animator states. The saves set the unlocked fairies,
 * tear level, language and dialogue. Language=1 is English, by the order of LanguageType. Timed
 * effects are checked just before and just after their deadlines.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The garden, the language, the HUD, its messages, elements and panels.
public class HudTests
{
	static Vector2 Anchored(string name)
	{
		return Game.Get<RectTransform>(name).anchoredPosition;
	}

	/// <summary>
	/// activeSelf, unlike the activeInHierarchy that Game.Count uses, ignores whether a parent is
	/// hidden.
	/// </summary>
	static bool Active(string name)
	{
		return Game.Find(name).activeSelf;
	}

	[Fact]
	public void TheGardenHasAPlantPerUnlockedFairyAndTreesAtTheirTiers()
	{
		// Three unlocked fairies show Plant0 to Plant2 and leave Plant3 hidden. An empty save
		// shows no plant and tier-0 trees on both sides.
		Game.Start("unlockFairyCount=3");
		Game.Run("wait 0");
		Assert.Equal(new[] { true, true, true, false }, new[] { Active("Plant0"), Active("Plant1"), Active("Plant2"), Active("Plant3") });
		Assert.Equal("Tree2(Clone)", Game.Get<Tree>("TreeL").GetComponentsInChildren<SpriteRenderer>()[0].name);
		Assert.Equal("Tree1(Clone)", Game.Get<Tree>("TreeR").GetComponentsInChildren<SpriteRenderer>()[0].name);

		Game.Start("");
		Game.Run("wait 0");
		Assert.False(Active("Plant0"));
		Assert.Equal(2, Game.Count("Tree0(Clone)"));
	}

	[Fact]
	public void TheFirstStartFollowsTheSystemLanguageAndLaterStartsTheSavedOne()
	{
		// Application.systemLanguage reads LANG: a ko prefix gives Korean, and anything else gives
		// English.
		Game.Start("", "en_US.UTF-8");
		Assert.Equal("Shop", Game.Text("Category_Shop"));

		Game.Start("", "ko_KR.UTF-8");
		Assert.Equal("상점", Game.Text("Category_Shop"));
		Assert.Equal("확인", Game.Text("SimplePopUp.btn_Ok"));

		// Restart quits, which saves PlayerPrefs, and reloads on the same save file. The saved
		// Korean choice therefore wins over the new English LANG.
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		Game.Restart();
		Assert.Equal("상점", Game.Text("Category_Shop"));

		Game.Run("press LanguageManager SetLanguage English");
		Assert.Equal("Shop", Game.Text("Category_Shop"));
		Assert.Equal("Ok", Game.Text("SimplePopUp.btn_Ok"));
	}

	[Fact]
	public void TheMainMenuSlidesAndItsCategoriesSwitchAndClearTheirNotices()
	{
		Game.Start("");
		Game.Run("press CryingUISystem OnClickMainMenuButton", "wait 1");
		Assert.Equal(new Vector2(300, 0), Anchored("MainMenuPanel"));
		Assert.False(Active("CryingUISystem.mainCategoryNotice[0]"));

		// The menu button has already opened category 0. The icon's notice stays until categories
		// 1 to 4 have each been opened, ending on Shop, which is index 4 in MainMenuType.
		for (int i = 1; i < 5; i++)
		{
			Assert.True(Active("CryingUISystem.mainMenuIconNotice"));
			Game.Run("press CryingUISystem OnClickMainMenuCategory " + i);
		}
		Assert.False(Active("CryingUISystem.mainMenuIconNotice"));
		Assert.True(Active("Menu_Shop") && Active("Category_Shop_Highlight"));
		Assert.False(Active("Menu_Upgrade") || Active("Category_Shop") || Active("Category_Upgrade_Highlight"));
		Assert.Equal("CryingUISystem.sprite_Selected", Game.Get<Image>("CryingUISystem.mainMenuButtonImages[4]").sprite.name);

		// A second press slides the panel back, from x 300 to x -310.
		Game.Run("press CryingUISystem OnClickMainMenuButton", "wait 1");
		Assert.Equal(new Vector2(-310, 0), Anchored("MainMenuPanel"));
	}

	[Fact]
	public void TheListSlidesItsIconsAndFromTearLevel500TheSlider()
	{
		Game.Start("");
		Game.Run("press CryingUISystem OnClickListButton", "wait 1");
		Assert.Equal(new Vector2(0, -400), Anchored("SubMenuIcon_Setting"));
		Assert.Equal(new Vector2(0, 30), Anchored("Slider"));
		Game.Run("press CryingUISystem OnClickListButton", "wait 1");
		Assert.Equal(new Vector2(100, -80), Anchored("SubMenuIcon_Skin"));

		// At tear level 500 the slider moves with the list, down to y -50 and back to 30. Below
		// that level it stays at 30.
		Game.Start("Tear_Level=500");
		Game.Run("press CryingUISystem OnClickListButton", "wait 1");
		Assert.Equal(new Vector2(0, -50), Anchored("Slider"));
		Game.Run("press CryingUISystem OnClickListButton", "wait 1");
		Assert.Equal(new Vector2(0, 30), Anchored("Slider"));
	}

	[Fact]
	public void SubMenuPanelsOpenAndClearTheirNotices()
	{
		Game.Start("");
		Game.Run("press CryingUISystem OnClickSkin", "press CryingUISystem OnClickGift");
		Assert.True(Active("CryingUISystem.skin"));
		Assert.Equal(Vector2.zero, Anchored("CryingUISystem.gift"));
		Assert.True(Active("CryingUISystem.subMenuIconNotice"));

		// The sub-menu notice stays after skin and gift are opened, and it clears once quest is
		// opened, along with its category notice 2.
		Game.Run("press CryingUISystem OnClickQuest");
		Assert.False(Active("CryingUISystem.subMenuIconNotice") || Active("CryingUISystem.subCategoryNotice[2]"));

		Game.Run("press CryingUISystem OnClickSetting");
		HidablePanel.Hide(Game.Get<HidablePanel>("CryingUISystem.setting"));
		Assert.False(Active("CryingUISystem.setting"));
		// Once hidden, the panel sits one screen height below its place: 1280 pixels.
		Assert.Equal(new Vector2(0, -1280), Anchored("CryingUISystem.setting"));
	}

	[Fact]
	public void TheHealingLetterComesAfter90SecondsUnlessDialoguesAreOff()
	{
		Game.Start("Tear_Level=500");
		// 89.9 seconds is just short of the 90-second mark, and 90.1 is just past it. The letter
		// turns off 6 seconds later.
		Game.Run("wait 89.9");
		Assert.Equal("", Game.Get<Animator>("CryingUISystem.animator_HealingLetter").state);
		Game.Run("wait 0.2");
		Assert.Equal("WordOn", Game.Get<Animator>("CryingUISystem.animator_HealingLetter").state);
		Assert.NotEqual("", Game.Text("CryingUISystem.txt_HealingLetter"));
		Assert.True(Game.Played(SoundManager.instance.sfx_Letter));
		Game.Run("wait 6");
		Assert.Equal("WordOff", Game.Get<Animator>("CryingUISystem.animator_HealingLetter").state);

		// With DialogueOn at 0, no letter text is set even after 91 seconds.
		Game.Start("DialogueOn=0");
		Game.Run("wait 91");
		Assert.Equal("", Game.Text("CryingUISystem.txt_HealingLetter"));
	}

	[Fact]
	public void UiHidesShowsAndTheLevel500PopUpOpens()
	{
		Game.Start("");
		Game.Run("press CryingUISystem HideAnimation", "wait 1.1");
		Assert.Equal(new Vector2(-50, -50), Anchored("CryingUISystem.rect_BtnMain"));
		Assert.Equal(new Vector2(0, -200), Anchored("BottomUIManager.rect_BottomBar"));
		// ShowAllUI restores positions with no wait, while the hide was only checked after 1.1
		// seconds.
		Game.Run("press CryingUISystem ShowAllUI");
		Assert.Equal(new Vector2(-50, -60), Anchored("CryingUISystem.rect_BtnList"));
		Assert.Equal(Vector2.zero, Anchored("BottomUIManager.rect_BottomBar"));

		Game.Run("press CryingUISystem OnLevel500");
		Assert.Equal(Vector2.zero, Anchored("SimplePopUp"));
		Assert.Equal("The happiness garden\nhas been expanded", Game.Text("SimplePopUp.txt_Body"));
	}

	[Fact]
	public void HpPerSecondBlinksOnceAFairyIsUnlocked()
	{
		Game.Start("");
		Game.Run("wait 0.5");
		Assert.Equal(1f, Game.Get<Text>("CryingUISystem.txt_HpPerSecond").color.a);

		Game.Start("unlockFairyCount=1");
		Game.Run("wait 0.5");
		// With a fairy unlocked, the text's alpha drops below 1 within half a second. Without one,
		// it stays at 1.
		Assert.True(Game.Get<Text>("CryingUISystem.txt_HpPerSecond").color.a < 1);
	}

	[Fact]
	public void AMessageIsTranslatedPlacedAndGoneThreeSecondsAfterTheLast()
	{
		Game.Start("Language=1 first=0");
		Game.Run("press GlobalMessageSystem ShowMessage NeedStorage");
		Assert.Equal("Increase the 'Max number of Hearts'", Game.Text("GlobalMessageSystem.txt_Message"));
		Assert.Equal(new Vector2(0, 1140), Anchored("GlobalMessageSystem.txt_Message"));

		// The second message arrives at 2 seconds and is checked at 4 and at 5.1 seconds. It
		// disappears only after 5 seconds, three seconds after the last message rather than the
		// first. It is also placed at y 120, not y 1140.
		Game.Run("wait 2", "press GlobalMessageSystem ShowMessage NotEnoughHp", "wait 2");
		Assert.Equal("You need more healing power", Game.Text("GlobalMessageSystem.txt_Message"));
		Assert.Equal(new Vector2(0, 120), Anchored("GlobalMessageSystem.txt_Message"));
		Game.Run("wait 1.1");
		Assert.Equal("", Game.Text("GlobalMessageSystem.txt_Message"));
	}

	[Fact]
	public void ElementsShowTheirConditionAndSkinCharactersDarken()
	{
		Game.Start("");
		Game.Run("press Element_Upgrade ConditionSetActive false");
		Assert.False(Active("Element_Upgrade.go_Condition"));
		Game.Run("press Element_Upgrade ConditionSetActive true");
		Assert.True(Active("Element_Upgrade.go_Condition"));

		Game.Run("press Element_Skin SetCharacterDark true");
		Assert.Equal(Color.gray, Game.Get<Image>("Element_Skin.img_Char[1]").color);
		Game.Run("press Element_Skin SetCharacterDark false");
		Assert.Equal(Color.white, Game.Get<Image>("Element_Skin.img_Char[1]").color);
	}
}
