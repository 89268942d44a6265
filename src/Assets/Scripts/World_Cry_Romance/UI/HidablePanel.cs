/*
 * Base for UI panels that are shown by moving them to anchored (0, 0) and hidden by moving them
 * back to their starting position. Awake records that position and deactivates the object. The
 * static Show activates the object before calling the virtual Show, and Hide calls the virtual
 * Hide before deactivating. HideWithOutDisable only moves the panel back and leaves it active.
 */
using UnityEngine;

public class HidablePanel : MonoBehaviour
{
	protected RectTransform rect;
	protected Vector2 originPos;
	
	protected bool isShowed;
	
	//========================================================================================
	public static void Show(HidablePanel panel)
	{		
		// Activating first lets overrides of Show run on an active object, which starting
		// coroutines requires.
		panel.gameObject.SetActive(true);
		panel.Show();
	}
	
	//========================================================================================
	public static void Hide(HidablePanel panel)
	{		
		panel.Hide();
		panel.gameObject.SetActive(false);
	}
	
	//========================================================================================
	public static void HideWithOutDisable(HidablePanel panel)
	{		
		panel.Hide();
	}
	
	//========================================================================================
	protected virtual void Awake()
	{
		rect = GetComponent<RectTransform>();
		// Whatever position the panel has at Awake becomes the position Hide returns it to.
		originPos = rect.anchoredPosition;

		gameObject.SetActive(false);

		isShowed = false;
	}
	
	//========================================================================================
	public virtual void Init()
	{		
	}
	
	//========================================================================================
	public virtual void Hide()
	{
		rect.anchoredPosition = originPos;
		isShowed = false;
	}
	
	//========================================================================================
	protected virtual void Show()
	{
		rect.anchoredPosition = Vector2.zero;
		isShowed = true;
	}
	
	//========================================================================================
	public virtual void OnGameQuit()
	{		
	}
	
	//========================================================================================
	public virtual bool IsShow()
	{
		return isShowed;
	}
}
