/*
 * Base for the main menu pages. CryingUISystem calls Init once during setup and OnSelected
 * whenever a page is opened or refreshed; both are empty here.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour 
{
	//========================================================================================
	public virtual void Init()
	{
	}
	
	//========================================================================================
	public virtual void OnSelected()
	{		
	}
}
