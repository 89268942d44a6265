/*
 * Drives the main HUD as a scene-wide singleton. It copies PlayerData values into labels, opens
 * and closes a sliding main menu panel and a drop-down list of sub menu icons, shows timed healing
 * letters, slides the corner buttons out and back, tracks notice badges and runs shop countdowns.
 * Awake publishes the instance, and Init must then be called to fill the labels, set up the menus
 * and panels and start the letter loop. The slide animations are coroutines that read shared
 * direction flags every frame. A second tap while one runs therefore turns it around, and the Live
 * flags keep a single copy of each running.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CryingUISystem : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so it is null until this component has awoken.
	/// </summary>
	public static CryingUISystem instance;

	/* ===================== PUBLIC - VARIABLES ===================== */
	public Image img_CryGauge;
	public Image img_HeartGauge;

	public Text txt_HpTotal;
	public Text txt_HpPerCry;
	public Text txt_HpPerSecond;
	public Text txt_Jewel;
	public Text txt_JewelSkin;
	public Text txt_JewelCollection;

	/* ===================== PUBLIC - UI - MAIN ===================== */
	public RectTransform mainMenuPanel;
	public Sprite sprite_Selected;
	public Sprite sprite_NotSelected;

	/// <summary>
	/// Parallel arrays indexed by menu slot: mainMenus, mainMenuButtonImages, mainMenuTexts,
	/// mainMenuHighlightTexts and mainCategoryNotice share the same index. Slot 4 must hold a
	/// Menu_Shop because the shop countdowns cast it.
	/// </summary>
	public Image[] mainMenuButtonImages = new Image[5];
	public MainMenu[] mainMenus = new MainMenu[5];

	/* ===================== PRIVATE - UI - MAIN ===================== */
	private int currentSelectedMenu;

	// Animation
	private const float mainMenuPanelSpeedFactor = 1000f;
	/// <summary>
	/// Panel x travels between -310 (closed) and 300 (open). At 1000 units per second the 610 unit
	/// trip takes about 0.61 s.
	/// </summary>
	private const int mainMenuPanelMinX = -310;
	private const int mainMenuPanelMaxX = 300;
	/// <summary>
	/// True while the panel should move right to open. It is flipped together with isMainHided on
	/// every tap, so the two stay in step; both start so that the first tap opens the panel.
	/// </summary>
	private bool isMainRightSequence;
	private bool isMainMenuPanelRoutineLive;
	
	/* ===================== PUBLIC - UI - SUB ===================== */
	public HidablePanel skin;
	public HidablePanel collection;
	public HidablePanel gift;
	public HidablePanel quest;
	public HidablePanel setting;

	/* ===================== PRIVATE - UI - SUB ===================== */
	public RectTransform[] subMenuIcons;
	public RectTransform slider;

	// Animation
	private const float subMenuPanelSpeedFactor = 1000f;
	private const int subMenuPanelMinX = -42;
	private const int subMenuPanelMaxX = 42;
	private bool isSubDownSequence;
	private bool isSubMenuPanelRoutineLive;
	/// <summary>
	/// Icon currently moving in SubMenuPanelAnimation. It persists between runs, so a reversing tap
	/// continues from the icon in flight.
	/// </summary>
	private int currentSubMenuIndex;

	private bool isSliderRoutineLive;

	/* ===================== PUBLIC - UI - HEALING LETTER ===================== */
	public Text txt_HealingLetter;
	public Animator animator_HealingLetter;

	/// <summary>
	/// Handle to the latest letter effect, so HideAnimation can stop it before its delayed WordOff.
	/// </summary>
	private Coroutine letterEffectRoutine; 

	/* ===================== PRIVATE - UI - BUTTON ===================== */
	public RectTransform rect_BtnMain;
	public RectTransform rect_BtnList;
	/// <summary>
	/// Both menus start hidden. Each toggle handler flips its flag, and HideAnimation reads them to
	/// close whatever is open.
	/// </summary>
	private bool isMainHided = true;
	private bool isSubHided = true;

	/* ===================== PRIVATE - ALL UI STATE ===================== */
	private Vector2 origin_BtnMain = new Vector2(50, -50);
	private Vector2 origin_BtnList = new Vector2(-50, -60);
	private Vector2 hide_BtnMain = new Vector2(-50, -50);
	private Vector2 hide_BtnList = new Vector2(50, -60);

	/* ===================== PUBLIC - NOTICE ===================== */
	public GameObject mainMenuIconNotice;
	public GameObject[] mainCategoryNotice = new GameObject[5];

	public GameObject subMenuIconNotice;
	/// <summary>
	/// Indexes 0, 1 and 2 belong to skin, gift and quest, the only handlers that clear a sub badge.
	/// </summary>
	public GameObject[] subCategoryNotice = new GameObject[3];	

	/* ===================== PUBLIC - TEXT STATE ===================== */
	public Text[] mainMenuTexts = new Text[5];
	public Text[] mainMenuHighlightTexts = new Text[5];	

	//========================================================================================
	private CryingUISystem()
	{		
	}
	
	//========================================================================================
	private void Awake()
	{
		instance = this;
	}
	
	//========================================================================================
	public void Init()
	{
		// Order: data labels, main menus, sub panels, then the letter loop. Each step reads
		// serialized references and PlayerData directly, so all of them must be assigned before
		// Init is called.
		InitDataRegion();
		InitMainMenuRegion();
		InitSubMenuRegion();
		InitHealingLetter();
	}

	//========================================================================================
	public void SetCryGauge(float fillAmount)
	{
		// Unity's Image clamps fillAmount to 0..1, so values outside that range show as empty or
		// full.
		img_CryGauge.fillAmount = fillAmount;
	}
	
	//========================================================================================
	public void SetHeartGauge(float fillAmount)
	{
		img_HeartGauge.fillAmount = fillAmount;
	}

	/************************************************* 1. 데이터 섹션 **************************************************/
	#region 데이터 섹션
	//========================================================================================
	private void InitDataRegion()
	{
		RefreshTotal();
		RefreshPerCry();
		RefreshJewel();
		RefreshPerSecond();
	}

	//========================================================================================
	public void RefreshTotal()
	{
		txt_HpTotal.text = PlayerData.GetTotalHpStr();
	}

	//========================================================================================
	public void RefreshPerCry()
	{
		txt_HpPerCry.text = PlayerData.hpPerCry_Original.ToString();
	}

	//========================================================================================
	public void RefreshJewel()
	{
		// The jewel count appears in three labels (HUD, skin, collection), so every jewel change
		// needs this call to keep them equal.
		txt_Jewel.text = PlayerData.Jewel.ToString();
		txt_JewelSkin.text = PlayerData.Jewel.ToString();
		txt_JewelCollection.text = PlayerData.Jewel.ToString();
	}

	//========================================================================================
	public void RefreshPerSecond()
	{
		txt_HpPerSecond.text = PlayerData.fairy_TotalHpPerSecond.ToString();
	}
	#endregion

	/*********************************************** 2. 메인메뉴 섹션 ***********************************************/
	#region 메인메뉴 섹션
	//========================================================================================
	private void InitMainMenuRegion()
	{
		// Every menu is initialised once, then hidden and shown by its plain label. Afterwards
		// only the selected slot (0 on first run) is enabled with its highlight label. The text
		// arrays must be at least as long as mainMenus.
		for(int i=0; i<mainMenus.Length; i++)
		{
			mainMenus[i].Init();

			mainMenus[i].gameObject.SetActive(false);
			mainMenuTexts[i].gameObject.SetActive(true);
			mainMenuHighlightTexts[i].gameObject.SetActive(false);
		}
		
		mainMenus[ currentSelectedMenu ].gameObject.SetActive(true);
		mainMenuTexts[ currentSelectedMenu ].gameObject.SetActive(false);
		mainMenuHighlightTexts[ currentSelectedMenu ].gameObject.SetActive(true);
	}

	//========================================================================================
	public void OnClickMainMenuButton()
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);

		// Refreshing before the toggle means the selected page is current as the panel starts
		// sliding open. Closing does not refresh.
		if(isMainHided)
		{
			mainMenus[currentSelectedMenu].OnSelected();
		}

		isMainHided = !isMainHided;
		isMainRightSequence = !isMainRightSequence;
		// If a slide is already running, it reads the flipped flag on the next frame and turns
		// around, so no second coroutine is started.
		if(!isMainMenuPanelRoutineLive)
		{
			StartCoroutine( MainMenuPanelAnimation() );
		}

		// Opening counts as viewing the selected category: its badge is cleared, and the menu icon
		// badge goes off only when no category badge is left active.
		if(!isMainHided)
		{
			mainCategoryNotice[currentSelectedMenu].SetActive(false);
			bool isAllMainCateNoticeOff = true;
			for(int i=0; i<mainCategoryNotice.Length; i++)
			{
				if( mainCategoryNotice[i].activeSelf )
				{
					isAllMainCateNoticeOff = false;
					break;
				}
			}

			if( isAllMainCateNoticeOff )
			{
				MainMenuIconNoticeSetActive(false);
			}
		}
	}

	//========================================================================================
	public void RefreshMainMenu()
	{
		// Reruns the selected page's OnSelected after data changes without moving the panel.
		mainMenus[ currentSelectedMenu ].OnSelected();
	}
	
	//========================================================================================
	public void OnClickMainMenuCategory(int index)
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);

		// The old slot goes back to its plain label and unselected sprite before
		// currentSelectedMenu changes. Choosing the slot that is already selected turns it off and
		// on again and refreshes it.
		mainMenus[ currentSelectedMenu ].gameObject.SetActive(false);
		mainMenuTexts[ currentSelectedMenu ].gameObject.SetActive(true);				
		mainMenuHighlightTexts[ currentSelectedMenu ].gameObject.SetActive(false);
		mainMenuButtonImages[currentSelectedMenu].sprite = sprite_NotSelected;

		currentSelectedMenu = index;

		mainMenus[ currentSelectedMenu ].gameObject.SetActive(true);
		mainMenuTexts[ currentSelectedMenu ].gameObject.SetActive(false);
		mainMenuHighlightTexts[ currentSelectedMenu ].gameObject.SetActive(true);
		mainMenus[ currentSelectedMenu ].OnSelected();

		mainMenuButtonImages[currentSelectedMenu].sprite = sprite_Selected;

		// The chosen category's badge is cleared whether or not the panel is open.
		mainCategoryNotice[index].SetActive(false);
		bool isAllMainCateNoticeOff = true;
		for(int i=0; i<mainCategoryNotice.Length; i++)
		{
			if( mainCategoryNotice[i].activeSelf )
			{
				isAllMainCateNoticeOff = false;
				break;
			}
		}

		if( isAllMainCateNoticeOff )
		{
			MainMenuIconNoticeSetActive(false);
		}
	}

	//========================================================================================
	IEnumerator MainMenuPanelAnimation()
	{
		isMainMenuPanelRoutineLive = true;

		while(true)
		{
			if(isMainRightSequence)
			{
				// The step is speed times frame time, so the slide speed does not depend on frame
				// rate. Any overshoot past the limit is snapped back before the loop ends.
				mainMenuPanel.anchoredPosition += new Vector2(mainMenuPanelSpeedFactor * Time.deltaTime, 0);

				if( mainMenuPanel.anchoredPosition.x > mainMenuPanelMaxX )
				{
					mainMenuPanel.anchoredPosition = new Vector2(mainMenuPanelMaxX, mainMenuPanel.anchoredPosition.y);
					break;
				}
			}
			else
			{
				mainMenuPanel.anchoredPosition -= new Vector2(mainMenuPanelSpeedFactor * Time.deltaTime, 0);

				if( mainMenuPanel.anchoredPosition.x < mainMenuPanelMinX )
				{
					mainMenuPanel.anchoredPosition = new Vector2(mainMenuPanelMinX, mainMenuPanel.anchoredPosition.y);
					break;
				}			
			}

			yield return null;
		}

		// Cleared only once the panel reaches an end, so the next tap can start a fresh coroutine.
		isMainMenuPanelRoutineLive = false;
	}
	#endregion

	/************************************************ 3. HP/s 섹션 ************************************************/
	#region HP/ s섹션
	public void HpPerSecondBlink()
	{
		StartCoroutine( HpPerSecondBlinkRoutine() );
	}
	
	//========================================================================================
	IEnumerator HpPerSecondBlinkRoutine()
	{
		// Waits until at least one fairy is unlocked, then fades the label repeatedly. Alpha is 1
		// - 0.8t, so at t = 0.5 it is 0.6; once t passes 1 (alpha near 0.2) the label snaps back
		// to white. The loop has no exit and runs until the object is disabled or destroyed.
		float timer = 0;
		txt_HpPerSecond.color = Color.white;

		while(PlayerData.unlockFairyCount == 0)
		{
			yield return null;
		}

		while(true)
		{		
			timer += Time.deltaTime;
			txt_HpPerSecond.color = new Color(1,1,1, 1-timer*0.8f);

			if(timer > 1)
			{
				// Subtracting 1 instead of zeroing keeps the leftover fraction, so the one second
				// period does not drift.
				timer --;
				txt_HpPerSecond.color = Color.white;
			}

			yield return null;
		}
	}
	#endregion

	/*********************************************** 4. 서브메뉴 섹션 ***********************************************/
	#region 서브메뉴 섹션
	//========================================================================================
	private void InitSubMenuRegion()
	{
		// The base HidablePanel.Init does nothing, so any setup for these panels lives in their
		// overrides.
		skin.Init();
		collection.Init();
		gift.Init();
		quest.Init();
		setting.Init();
	}

	//========================================================================================
	public void OnClickListButton()
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);
		
		// The two flags flip together like the main menu pair. isSubDownSequence true means the
		// list is opening.
		isSubHided = !isSubHided;
		isSubDownSequence = !isSubDownSequence;

		if(!isSubMenuPanelRoutineLive)
		{
			// A fresh run starts from the first icon when opening and from the last when closing.
			// If a run is live, the index is left alone and the running loop reverses on the icon
			// it is moving.
			if(isSubDownSequence)
				currentSubMenuIndex = 0;
			else
				currentSubMenuIndex = subMenuIcons.Length -1;

			StartCoroutine( SubMenuPanelAnimation() );
		}

		
		// The slider animates only once Tear_Level reaches 500; below that it stays put.
		if( PlayerData.Tear_Level >= 500 )
		{
			if( !isSliderRoutineLive )
			{
				StartCoroutine( SliderAnimation() );
			}
		}
	}

	//========================================================================================
	IEnumerator SubMenuPanelAnimation()
	{
		isSubMenuPanelRoutineLive = true;

		// When opening from the first icon, that icon starts at the top (0, 0).
		if(currentSubMenuIndex == 0)
		{
			subMenuIcons[currentSubMenuIndex].anchoredPosition = new Vector2(0, 0);
		}

		while(true)
		{
			if(isSubDownSequence)
			{
				subMenuIcons[currentSubMenuIndex].anchoredPosition -= new Vector2(0, subMenuPanelSpeedFactor * Time.deltaTime);

				// Icon i rests at y = -80i - 80, so icon 0 stops at -80 and icon 1 at -160. When
				// an icon passes its rest it is snapped there, and the next icon is placed at -80i
				// - 10 (icon 1 at -90) to start its own drop. The icons therefore fall one after
				// another, and the run ends after the last one lands.
				if( subMenuIcons[currentSubMenuIndex].anchoredPosition.y < -currentSubMenuIndex*80 -80)
				{
					subMenuIcons[currentSubMenuIndex].anchoredPosition = new Vector2(0, -currentSubMenuIndex*80 -80);
					currentSubMenuIndex++;

					if(currentSubMenuIndex >= subMenuIcons.Length)
					{
						break;
					}

					subMenuIcons[currentSubMenuIndex].anchoredPosition = new Vector2(0, -currentSubMenuIndex*80 -10);
				}
			}
			else
			{
				subMenuIcons[currentSubMenuIndex].anchoredPosition += new Vector2(0, subMenuPanelSpeedFactor * Time.deltaTime);

				// Closing raises the current icon until it passes -80i - 10, then parks it at x
				// 100 at its rest height and moves to the previous icon. The run ends after icon
				// 0.
				if( subMenuIcons[currentSubMenuIndex].anchoredPosition.y > -currentSubMenuIndex*80 -10)
				{
					subMenuIcons[currentSubMenuIndex].anchoredPosition = new Vector2(100, -currentSubMenuIndex*80 -80);
					currentSubMenuIndex--;

					if(currentSubMenuIndex < 0)
					{					
						break;
					}
				}						
			}

			yield return null;
		}
		
		isSubMenuPanelRoutineLive = false;
	}

	//========================================================================================
	IEnumerator SliderAnimation()
	{
		// Moves the slider between y 30 (list closed) and -50 (list open) at 1000 units per
		// second, so the 80 unit trip takes about 0.08 s. Like the panels, it reverses in place if
		// the flag flips mid-run.
		isSliderRoutineLive = true;

		while(true)
		{
			if(isSubDownSequence)
			{
				slider.anchoredPosition -= new Vector2(0, subMenuPanelSpeedFactor * Time.deltaTime);

				if( slider.anchoredPosition.y < -50 )
				{
					slider.anchoredPosition = new Vector2(slider.anchoredPosition.x, -50);
					break;
				}
			}
			else
			{
				slider.anchoredPosition += new Vector2(0, subMenuPanelSpeedFactor * Time.deltaTime);

				if( slider.anchoredPosition.y > 30)
				{
					slider.anchoredPosition = new Vector2(slider.anchoredPosition.x, 30);
					break;
				}						
			}

			yield return null;
		}

		isSliderRoutineLive = false;
	}

	//========================================================================================
	public void OnClickSkin()
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);
		
		// Shows the skin panel, then clears sub badge 0. The list icon badge is turned off once no
		// sub badge remains.
		HidablePanel.Show(skin);

		subCategoryNotice[0].SetActive(false);
		bool isAllSubCateNoticeOff = true;
		for(int i=0; i<subCategoryNotice.Length; i++)
		{
			if( subCategoryNotice[i].activeSelf )
			{
				isAllSubCateNoticeOff = false;
				break;
			}
		}
		
		if( isAllSubCateNoticeOff )
		{
			subMenuIconNotice.SetActive(false);
		}
	}
	
	//========================================================================================
	public void OnClickCollection()
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);
		
		// The collection panel owns no sub badge, so notices are left as they are.
		HidablePanel.Show(collection);		
	}

	//========================================================================================
	public void OnClickGift()
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);
		
		// Same badge handling as the skin handler, for sub badge 1.
		HidablePanel.Show(gift);

		subCategoryNotice[1].SetActive(false);
		bool isAllSubCateNoticeOff = true;
		for(int i=0; i<subCategoryNotice.Length; i++)
		{
			if( subCategoryNotice[i].activeSelf )
			{
				isAllSubCateNoticeOff = false;
				break;
			}
		}
		
		if( isAllSubCateNoticeOff )
		{
			subMenuIconNotice.SetActive(false);
		}
	}
	
	//========================================================================================
	public void OnClickQuest()
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);
		
		// Same badge handling as the skin handler, for sub badge 2.
		HidablePanel.Show(quest);

		subCategoryNotice[2].SetActive(false);
		bool isAllSubCateNoticeOff = true;
		for(int i=0; i<subCategoryNotice.Length; i++)
		{
			if( subCategoryNotice[i].activeSelf )
			{
				isAllSubCateNoticeOff = false;
				break;
			}
		}
		
		if( isAllSubCateNoticeOff )
		{
			subMenuIconNotice.SetActive(false);
		}
	}
	
	//========================================================================================
	public void OnClickSetting()
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);
		
		// Like collection, the settings panel owns no sub badge.
		HidablePanel.Show(setting);
	}
	#endregion
	
	/********************************************** 5. 워킹뷰 전용 섹션 **********************************************/
	#region 워킹뷰 전용 섹션
	//========================================================================================
	private void InitHealingLetter()
	{
		// Started from Init; the loop lasts until the object is disabled or destroyed.
		StartCoroutine( LetterRoutine() );
	}
	
	//========================================================================================
	IEnumerator LetterRoutine()
	{
		// The first letter comes no sooner than 90 s after Init. Later cycles come every 180 to
		// 299 s, because integer Random.Range excludes its upper bound.
		yield return new WaitForSeconds(90);
		
		while(true)
		{
			// A letter appears only with dialogue on and no TutorialManager present. Otherwise
			// this cycle is skipped, but the wait still runs.
			if( PlayerData.DialogueOn && TutorialManager.instance == null )
			{
				if( (int)GameManager.instance.CurrentViewType == (int)ViewType.Walking )
				{
					// The letter sound plays only in the walking view, but the text and animation
					// show in any view.
					SoundManager.instance.PlayLowFrequencyFx(SoundManager.instance.sfx_Letter);
				}


				// Below Tear_Level 500 there is a 1 in 20 chance (Random.Range(0, 20) returns
				// 0..19) of showing tip 0. Otherwise a random cheer message row is picked. In both
				// cases the column is chosen by the player's language.
				if(PlayerData.Tear_Level < 500 && Random.Range(0,20) == 0)
				{
					txt_HealingLetter.text = LanguageManager.tipText[0 ,(int)PlayerData.Language];
				}
				else
				{
					txt_HealingLetter.text = LanguageManager.cheerMsg[ Random.Range(0, LanguageManager.cheerMsg.GetLength(0)) ,(int)PlayerData.Language];
				}

				// The handle is replaced each cycle. The previous effect has already ended by
				// then, since it lasts 6 s and cycles are at least 180 s apart.
				letterEffectRoutine = StartCoroutine( LetterEffectRoutine() );
			}

			yield return new WaitForSeconds( Random.Range(180, 300) );
		}
	}
	
	//========================================================================================
	IEnumerator LetterEffectRoutine()
	{
		// Plays WordOn, holds the text for 6 s, then plays WordOff.
		animator_HealingLetter.Play("WordOn");
		
		yield return new WaitForSeconds(6);

		animator_HealingLetter.Play("WordOff");
	}
	#endregion

	/************************************************** 6. UI 표시 **********************************************/
	#region UI 표시	
	//========================================================================================
	public void HideAllUI()
	{
		// Instant counterpart of HideAnimation: the buttons jump to their hidden spots and the
		// bottom UI is hidden, with no letter or menu handling.
		rect_BtnMain.anchoredPosition = hide_BtnMain;
		rect_BtnList.anchoredPosition = hide_BtnList;	

		BottomUIManager.instance.HideAllUI();
	}
	
	//========================================================================================
	public void ShowAllUI()
	{
		rect_BtnMain.anchoredPosition = origin_BtnMain;
		rect_BtnList.anchoredPosition = origin_BtnList;
	
		BottomUIManager.instance.ShowAllUI();
	}

	public void HideAnimation()
	{
		// Stopping the effect keeps its pending WordOff from firing later. Playing WordOff at
		// normalized time 1 jumps straight to its final frame.
		if( letterEffectRoutine != null )
		{
			StopCoroutine( letterEffectRoutine );
		}	
		animator_HealingLetter.Play("WordOff", 0, 1);
		
		StartCoroutine( HideUIRoutine() );
	
		BottomUIManager.instance.HideAnimation();

		// 서브 메뉴를 열지 않은 상태에서 카메라 모드가 바뀌거나 화면 전환중일 수 도 있으니까 체크하는거임
		if(!isMainHided)
		{
			// Closing goes through the tap handlers, which reuses their flag flips and slide
			// coroutines and also plays their tap sound.
			OnClickMainMenuButton();
		}

		if(!isSubHided)
		{
			OnClickListButton();
		}
	}
	
	//========================================================================================
	public void ShowAnimation()
	{		
		StartCoroutine( ShowUIRoutine() );
	
		BottomUIManager.instance.ShowAnimation();
	}
	
	//========================================================================================
	IEnumerator HideUIRoutine()
	{
		// Lerps over one second with the elapsed time as t. At 0.5 s the main button sits at (0,
		// -50), halfway from (50, -50) to (-50, -50). Past 1 s both buttons snap to their end
		// positions.
		float timer = 0;

		while(true)
		{
			timer += Time.deltaTime;

			if(timer > 1)
			{
				rect_BtnMain.anchoredPosition = hide_BtnMain;
				rect_BtnList.anchoredPosition = hide_BtnList;	
				break;
			}
		
			rect_BtnMain.anchoredPosition = Vector2.Lerp(origin_BtnMain, hide_BtnMain, timer);
			rect_BtnList.anchoredPosition = Vector2.Lerp(origin_BtnList, hide_BtnList, timer);
			
			yield return null;
		}
	}
	
	//========================================================================================
	IEnumerator ShowUIRoutine()
	{
		// Mirror of HideUIRoutine, lerping from the hidden positions back to the origin positions
		// over one second.
		float timer = 0;
		
		while(true)
		{
			timer += Time.deltaTime;
			
			if(timer > 1)
			{
				rect_BtnMain.anchoredPosition = origin_BtnMain;
				rect_BtnList.anchoredPosition = origin_BtnList;

				break;
			}
			
			rect_BtnMain.anchoredPosition = Vector2.Lerp(hide_BtnMain, origin_BtnMain, timer);
			rect_BtnList.anchoredPosition = Vector2.Lerp(hide_BtnList, origin_BtnList, timer);

			yield return null;
		}
	}
	#endregion

	/*********************************************** 7. 슬라이더 오픈 섹션 ***********************************************/
	#region 슬라이더 오픈
	public void OnLevel500()
	{
		// Closes the main menu through its tap handler if it is open. It then fills the shared
		// popup with popup text 1 in the player's language and shows it as a HidablePanel.
		if(!isMainHided)
			OnClickMainMenuButton();

		SimplePopUp.instance.SetText("Expand", LanguageManager.popUpText[1 ,(int)PlayerData.Language]);
		HidablePanel.Show(SimplePopUp.instance);
	}
	#endregion	

	/*********************************************** 8. 알림 관련 ***********************************************/
	#region 알림 관련
	//========================================================================================
	public void MainNoticeOn(MainMenuType type)
	{
		// The enum value is used directly as the array index, so it must fall within
		// mainCategoryNotice.
		MainMenuIconNoticeSetActive(true);
		mainCategoryNotice[ (int)type ].SetActive(true);
	}
	
	//========================================================================================
	void MainMenuIconNoticeSetActive(bool isActive)
	{	
		if( isActive )
		{
			mainMenuIconNotice.SetActive(true);
		}
		else
		{
			mainMenuIconNotice.SetActive(false);
		}
	}

	//========================================================================================
	public void SubNoticeOn(int index)
	{
		// Index 0, 1 and 2 map to skin, gift and quest, matching the badges their click handlers
		// clear.
		subMenuIconNotice.SetActive(true);
		subCategoryNotice[ index ].SetActive(true);
	}
	#endregion	

	/*********************************************** 9. 상점 관련 ***********************************************/
	#region 상점 관련
	//========================================================================================
	public void StartStoreJewelRoutine(Element_Shop element)
	{
		// Each Start method runs one countdown for the given shop element. The three routines
		// follow the same pattern and differ only in which Menu_Shop counter they read and
		// decrement.
		StartCoroutine( JewelRewardCoolTimeRoutine(element) );
	}

	//========================================================================================
	public void StartStoreHeartRoutine(Element_Shop element)
	{
		StartCoroutine( HpRewardCoolTimeRoutine(element) );
	}
	
	//========================================================================================
	public void StartStoreChangeRoutine(Element_Shop element)
	{
		StartCoroutine( ChangeCoolTimeRoutine(element) );
	}

	//========================================================================================
	IEnumerator ChangeCoolTimeRoutine(Element_Shop element)
	{
		// The remaining seconds live on the Menu_Shop in slot 4, so this loop decrements the
		// shop's own counter and the shop sees the same value. The cast throws if slot 4 holds
		// another MainMenu type.
		Menu_Shop store = (Menu_Shop)mainMenus[4];

		element.ConditionSetActive(true);
		
		int min = 0;
		int sec = 0;
		string timeStr = string.Empty;		

		while(true)
		{	
			// Formats mm:ss with leading zeros: 125 s gives min 2 and sec 5, shown as 02:05.
			// Minutes above 99 show three digits.
			min = store.remainCoolTimeChange / 60;
			sec = store.remainCoolTimeChange % 60;
			timeStr = string.Empty;

			if(min < 10)
				timeStr += "0";
			timeStr += min + ":";

			if(sec < 10)
				timeStr += "0";
			timeStr += sec;

			element.txt_Time.text = timeStr;

			// The time is shown first, then the loop waits a second and decrements, so the last
			// label shown is 00:01. The loop stops when the counter reaches exactly 0, and the
			// condition overlay is then hidden.
			yield return new WaitForSeconds(1);

			store.remainCoolTimeChange --;
	
			if( store.remainCoolTimeChange == 0 )
				break;
		}

		element.ConditionSetActive(false);
	}
	
	//========================================================================================
	IEnumerator JewelRewardCoolTimeRoutine(Element_Shop element)
	{
		// Same countdown as ChangeCoolTimeRoutine, driven by remainCoolTimeJewel.
		Menu_Shop store = (Menu_Shop)mainMenus[4];
		
		element.ConditionSetActive(true);
		
		int min = 0;
		int sec = 0;
		string timeStr = string.Empty;		
		
		while(true)
		{	
			min = store.remainCoolTimeJewel / 60;
			sec = store.remainCoolTimeJewel % 60;
			timeStr = string.Empty;
			
			if(min < 10)
				timeStr += "0";
			timeStr += min + ":";
			
			if(sec < 10)
				timeStr += "0";
			timeStr += sec;
			
			element.txt_Time.text = timeStr;
			
			yield return new WaitForSeconds(1);
			
			store.remainCoolTimeJewel --;
			
			if( store.remainCoolTimeJewel == 0 )
				break;
		}
		
		element.ConditionSetActive(false);
	}
	
	//========================================================================================
	IEnumerator HpRewardCoolTimeRoutine(Element_Shop element)
	{
		// Same countdown as ChangeCoolTimeRoutine, driven by remainCoolTimeHp.
		Menu_Shop store = (Menu_Shop)mainMenus[4];
		
		element.ConditionSetActive(true);

		int min = 0;
		int sec = 0;
		string timeStr = string.Empty;		
		
		while(true)
		{	
			min = store.remainCoolTimeHp / 60;
			sec = store.remainCoolTimeHp % 60;
			timeStr = string.Empty;
			
			if(min < 10)
				timeStr += "0";
			timeStr += min + ":";
			
			if(sec < 10)
				timeStr += "0";
			timeStr += sec;
			
			element.txt_Time.text = timeStr;
			
			yield return new WaitForSeconds(1);
			
			store.remainCoolTimeHp --;
			
			if( store.remainCoolTimeHp == 0 )
				break;
		}
		
		element.ConditionSetActive(false);
	}
	#endregion
}
