/*
 * Loads PlayerData in Awake so that every Start can read it, then starts the other systems in
 * Start in a fixed order and keeps track of the current view.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager instance;

	public Camera perspectiveCamera;
	public PlantManager plantManager;

	private ViewType currentViewType = ViewType.Walking;
	public ViewType CurrentViewType
	{
		get { return currentViewType; }
	}

	//========================================================================================
	void Awake()
	{
		instance = this;
		PlayerData.Load();
	}

	//========================================================================================
	void Start()
	{
		// Start runs after every Awake of the loaded scene, so each instance used here is already
		// set.
		LanguageManager.instance.Init();
		CryingUISystem.instance.Init();
		// waits for the first fairy, then blinks
		CryingUISystem.instance.HpPerSecondBlink();
		SpinnerManager.instance.Init();
		plantManager.Init();
		AdSystem.Init();
	}

	//========================================================================================
	public void OnClickViewButton(ViewType viewType)
	{
		currentViewType = viewType;
	}

	//========================================================================================
	void OnApplicationQuit()
	{
		// On quit, SpinnerManager gets its own quit hook.
		SpinnerManager.instance.OnGameQuit();
	}
}
