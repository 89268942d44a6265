// The scene that a Unity scene file would hold: the game's objects, their components and the references
// between them. It holds no game logic: Load builds it and hands it to the stand-in's GameLoop.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Creates every object of the game before any component runs: Load resets GameLoop, Build creates
/// the objects, and GameLoop.Load starts them, so Build must set every reference a component needs.
/// World makes positioned world objects. Ui makes UI objects that carry a RectTransform and by
/// default passes them to Fill. Fill reads the public fields through reflection and gives each null
/// Sprite, AudioClip, GameObject or component field, and each null array entry, a new named child.
/// Build then sets positions and links systems to each other, for example the camera and garden on
/// GameManager.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Off-screen anchored position for the hidden panels and the pop-up, 1280 units below the
	/// anchor.
	/// </summary>
	static readonly Vector2 panelHidden = new Vector2(0, -1280);

	// Resets the engine (PlayerPrefs are read again), builds the scene, then Awake and Start run.
	public static void Load()
	{
		GameLoop.Reset();
		Build();
		GameLoop.Load();
	}

	static void Build()
	{
		// The main camera sits at the origin and the heart camera 100 units up, level with the
		// orbit at y 100; ScreenPosition picks between them by distance.
		World<Camera>("Main Camera", null, new Vector3(0, 0, -10)).gameObject.tag = "MainCamera";
		Camera heartCamera = World<Camera>("Heart Camera", null, new Vector3(0, 100, -10));
		new GameObject("EventSystem", typeof(EventSystem));
		var prefabs = new GameObject("Prefabs");
		// Objects under this inactive parent are inactive in the hierarchy and serve only as
		// templates for Instantiate.
		prefabs.SetActive(false);

		// the HUD: main menu with its categories, sub menus and their panels
		CryingUISystem ui = Ui<CryingUISystem>("CryingUISystem", null, false);
		// CryingUISystem and LanguageManager are made without Fill, so their arrays can take the
		// menu objects below first; the later Fill calls create only what is still null.
		LanguageManager language = Ui<LanguageManager>("LanguageManager", null, false);
		ui.mainMenuPanel = Ui<RectTransform>("MainMenuPanel", ui.transform);
		ui.mainMenuPanel.anchoredPosition = new Vector2(-310, 0);
		string[] menus = { "Tear", "Heart", "Fairy", "Upgrade", "Shop" };
		Text[][] menuTexts = { language.mainMenu_Tear, language.mainMenu_Heart, language.mainMenu_Fairy,
			language.mainMenu_Upgrade, language.mainMenu_Shop };
		// Kept parallel to menus and in MainMenuType order; Heart and Shop get their own
		// subclasses, the rest plain MainMenu.
		Type[] menuTypes = { typeof(MainMenu), typeof(Menu_Heart), typeof(MainMenu), typeof(MainMenu), typeof(Menu_Shop) };
		for (int i = 0; i < menus.Length; i++)
		{
			ui.mainMenus[i] = (MainMenu)Ui(menuTypes[i], "Menu_" + menus[i], ui.mainMenuPanel);
			// The same Text object goes into the ui arrays and into column 0 or 1 of the language
			// table, so language changes reach the menu labels; column 2 is the title under each
			// menu.
			ui.mainMenuTexts[i] = menuTexts[i][0] = Ui<Text>("Category_" + menus[i], ui.mainMenuPanel);
			ui.mainMenuHighlightTexts[i] = menuTexts[i][1] = Ui<Text>("Category_" + menus[i] + "_Highlight", ui.mainMenuPanel);
			menuTexts[i][2] = Ui<Text>("Menu_" + menus[i] + ".txt_Title", ui.mainMenus[i].transform);
		}
		Ui<Element_Tear>("Element_Tear", ui.mainMenus[0].transform);
		Ui<Element_Fairy>("Element_Fairy", ui.mainMenus[2].transform);
		Ui<Element_Upgrade>("Element_Upgrade", ui.mainMenus[3].transform);
		var shop = (Menu_Shop)ui.mainMenus[4];
		// These shop elements and their go_Condition objects were created by Fill when Ui made
		// Menu_Shop.
		foreach (Element_Shop element in new[] { shop.element_Jewel, shop.element_Hp, shop.element_Change })
		{
			element.go_Condition.SetActive(false);
		}

		string[] subMenus = { "Skin", "Collection", "Gift", "Quest", "Setting" };
		ui.subMenuIcons = new RectTransform[subMenus.Length];
		for (int i = 0; i < subMenus.Length; i++)
		{
			ui.subMenuIcons[i] = Ui<RectTransform>("SubMenuIcon_" + subMenus[i], ui.transform);
			// Icons stack 80 units apart: Skin at y -80, Setting at y -400.
			ui.subMenuIcons[i].anchoredPosition = new Vector2(100, -i * 80 - 80);
		}
		ui.slider = Ui<RectTransform>("Slider", ui.transform);
		ui.slider.anchoredPosition = new Vector2(0, 30);
		// Runs after mainMenus, subMenuIcons and slider are set, so only the fields still null get
		// new children.
		Fill(ui);
		ui.rect_BtnMain.anchoredPosition = new Vector2(50, -50);
		ui.rect_BtnList.anchoredPosition = new Vector2(-50, -60);
		// Each of these panels exists by now because Fill(ui) created it.
		foreach (HidablePanel panel in new[] { ui.skin, ui.collection, ui.gift, ui.quest, ui.setting })
		{
			panel.GetComponent<RectTransform>().anchoredPosition = panelHidden;
		}
		// parent_Char was created by Fill when Element_Skin was made; the two character images go
		// under it.
		Element_Skin skin = Ui<Element_Skin>("Element_Skin", ui.skin.transform);
		Ui<Image>("Element_Skin.img_Char[0]", skin.parent_Char.transform);
		Ui<Image>("Element_Skin.img_Char[1]", skin.parent_Char.transform);
		Ui<Element_Collection>("Element_Collection", ui.collection.transform);
		Ui<Element_Gift>("Element_Gift", ui.gift.transform);
		Ui<Element_Quest>("Element_Quest", ui.quest.transform);

		SimplePopUp popUp = Ui<SimplePopUp>("SimplePopUp", null);
		popUp.GetComponent<RectTransform>().anchoredPosition = panelHidden;
		// Set before Fill(language), so the OK label is this child of the pop-up and not a new
		// child of LanguageManager.
		language.btn_Ok = new[] { Ui<Text>("SimplePopUp.btn_Ok", popUp.transform) };
		Fill(language);

		Ui<GlobalMessageSystem>("GlobalMessageSystem", null);
		Ui<TotalHpEffect>("TotalHpEffect", null);
		Ui<SoundManager>("SoundManager", null);
		Ui<CryingSystem>("CryingSystem", null);
		Ui<BottomUIManager>("BottomUIManager", null);
		Ui<GoogleAdmobManager>("GoogleAdmobManager", null).android_id = "test-rewarded-video";

		// the heart view: 30 planets on the orbit, seen by the heart camera
		SpinnerManager spinner = World<SpinnerManager>("SpinnerManager", null, Vector3.zero);
		spinner.orbit = World<Transform>("Orbit", null, new Vector3(0, 100, 0));
		spinner.bgStarOrbit = World<Transform>("BgStarOrbit", null, new Vector3(0, 100, 1));
		// The array length comes from SpinnerManager; each planet gets its index, a collider and a
		// sprite renderer, stored at the same index in stars and starRenderers.
		for (int i = 0; i < spinner.stars.Length; i++)
		{
			HeartPlanet planet = World<HeartPlanet>("Planet" + i, spinner.orbit, Vector3.zero);
			planet.index = i;
			planet.gameObject.AddComponent<Collider2D>();
			spinner.starRenderers[i] = planet.gameObject.AddComponent<SpriteRenderer>();
			spinner.stars[i] = planet;
			Fill(planet);
		}
		// The first planet starts inactive.
		spinner.stars[0].gameObject.SetActive(false);
		spinner.onClickParticle = World<ParticleSystem>("OnClickParticle", null, new Vector3(0, 100, 0));
		spinner.heartMenu = (Menu_Heart)ui.mainMenus[1];

		// the evolution view: a heart prefab per tier, placed under Hearts
		EvolutionSystem evolution = World<EvolutionSystem>("EvolutionSystem", null, Vector3.zero);
		evolution.starParent = World<Transform>("Hearts", null, Vector3.zero);
		// One template per tier, named Heart0, Heart1 and so on under the inactive Prefabs parent;
		// each carries the tag, renderer, collider, animator and a Trail particle child.
		for (int tier = 0; tier < evolution.starPrefabs.Length; tier++)
		{
			EvolutionStar heart = World<EvolutionStar>("Heart" + tier, prefabs.transform, Vector3.zero);
			heart.level = tier;
			heart.gameObject.tag = "EvolutionHeart";
			heart.gameObject.AddComponent<SpriteRenderer>();
			heart.gameObject.AddComponent<Collider2D>();
			heart.gameObject.AddComponent<Animator>();
			World<ParticleSystem>("Trail", heart.transform, Vector3.zero);
			evolution.starPrefabs[tier] = heart.gameObject;
		}
		// Runs after starPrefabs and starParent are set, so only the remaining null fields, such
		// as evolutionEffect and txt_HeartCount, get children.
		Fill(evolution);

		// the garden: a plant per fairy, two trees and their tiers
		PlantManager garden = World<PlantManager>("PlantManager", null, Vector3.zero);
		garden.treeL = World<Tree>("TreeL", null, new Vector3(-2, -4, 0));
		garden.treeR = World<Tree>("TreeR", null, new Vector3(2, -4, 0));
		for (int i = 0; i < garden.plants.Length; i++)
		{
			// Plants are spaced 0.6 apart from x -2.7: plant 0 at -2.7, plant 1 at -2.1; all start
			// inactive.
			garden.plants[i] = World<FairyPlant>("Plant" + i, null, new Vector3(-2.7f + i * 0.6f, -5.5f, 0));
			garden.plants[i].gameObject.AddComponent<SpriteRenderer>();
			garden.plants[i].gameObject.SetActive(false);
		}
		// Six tree templates, each with an Animator because Tree.SetTier plays Grow on the copy.
		garden.treePrefab = new GameObject[6];
		for (int tier = 0; tier < garden.treePrefab.Length; tier++)
		{
			garden.treePrefab[tier] = World<SpriteRenderer>("Tree" + tier, prefabs.transform, Vector3.zero).gameObject;
			garden.treePrefab[tier].AddComponent<Animator>();
		}

		// GameManager is made without Fill; only its camera and plant manager are set.
		GameManager game = World<GameManager>("GameManager", null, Vector3.zero);
		game.perspectiveCamera = heartCamera;
		game.plantManager = garden;
	}

	// An object in the world; T may be Transform for a bare one.
	static T World<T>(string name, Transform parent, Vector3 localPosition) where T : Component
	{
		var go = new GameObject(name);
		// worldPositionStays false keeps localPosition relative to the parent; a null parent puts
		// the object at the root.
		go.transform.SetParent(parent, false);
		go.transform.localPosition = localPosition;
		// GetComponent is tried first because every GameObject already has a Transform, so
		// World<Transform> returns that one instead of adding another.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	static T Ui<T>(string name, Transform parent, bool fill = true) where T : Component
	{
		return (T)Ui(typeof(T), name, parent, fill);
	}

	// A UI object with that component; its empty widget fields get objects of their own (Fill).
	static Component Ui(Type type, string name, Transform parent, bool fill = true)
	{
		var go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		Component c = go.GetComponent<RectTransform>();
		// For Transform or RectTransform requests the existing RectTransform is returned, with
		// nothing added.
		if (!typeof(Transform).IsAssignableFrom(type))
		{
			c = go.AddComponent(type);
		}
		if (fill)
		{
			Fill(c);
		}
		return c;
	}

	// Gives each empty public widget field (and each empty entry of a widget array) a child named OWNER.FIELD.
	static void Fill(Component owner)
	{
		foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = field.GetValue(owner);
			if (value is Array array)
			{
				for (int i = 0; i < array.Length; i++)
				{
					// Only null entries are filled, so entries set before Fill stay, and a second
					// Fill adds nothing new.
					if (array.GetValue(i) == null)
					{
						// Names read like "Menu_Heart.elements[3]", built from the owner's object
						// name.
						array.SetValue(Widget(field.FieldType.GetElementType(), owner.name + "." + field.Name + "[" + i + "]", owner), i);
					}
				}
			}
			else if (value == null)
			{
				// Value-type fields are never null and are skipped; a null array field stays null,
				// because Widget returns null for array types.
				field.SetValue(owner, Widget(field.FieldType, owner.name + "." + field.Name, owner));
			}
		}
	}

	static object Widget(Type type, string name, Component owner)
	{
		// Assets are bare instances that carry only their name, which Show prints for played
		// clips.
		if (type == typeof(Sprite) || type == typeof(AudioClip))
		{
			var asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		if (type == typeof(GameObject))
		{
			// A GameObject field gets a UI child that has only a RectTransform.
			return Ui<RectTransform>(name, owner.transform).gameObject;
		}
		// A component child is made through Ui and therefore filled in turn; any other type, such
		// as string, gets null and stays empty.
		return typeof(Component).IsAssignableFrom(type) ? Ui(type, name, owner.transform) : null;
	}
}
