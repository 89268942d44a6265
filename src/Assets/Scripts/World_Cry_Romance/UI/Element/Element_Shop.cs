/*
 * Holds the UI references for one shop entry. CryingUISystem's countdowns show go_Condition
 * through ConditionSetActive and write the remaining time into txt_Time every second.
 */
using UnityEngine;
using UnityEngine.UI;

/*************************
 * Element for HUD SHOP 
 *************************/
public class Element_Shop : MonoBehaviour {

	/* ========================= SHOP ELEMENT ========================= */
	public Image img_Icon;
	public Text txt_Name;
	public Text txt_Cost;
	public Text txt_Time;
	/* ---------------------------------------------------------------- */
	public GameObject go_Condition;

	//========================================================================================
	public void ConditionSetActive(bool active)
	{
		go_Condition.SetActive(active);
	}
}
