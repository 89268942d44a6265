/*
 * Holds the UI references for one gift entry. ConditionSetActive only switches the go_Condition
 * object on or off.
 */
using UnityEngine;
using UnityEngine.UI;

/***********************
* Element for HUD GIFT
***********************/
public class Element_Gift : MonoBehaviour {

	/* ========================= GIFT ELEMENT ========================= */ 
	public Image img_Icon;
	public Text txt_Name;
	public Text txt_Time;
	public Text txt_Reward;
	public GameObject go_Condition;
	public GameObject go_Lock;

	//========================================================================================
	public void ConditionSetActive(bool active)
	{
		go_Condition.SetActive(active);
	}


}
