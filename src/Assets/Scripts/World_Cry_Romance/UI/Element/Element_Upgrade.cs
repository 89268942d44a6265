/*
 * Holds the UI references for one upgrade entry, with its level, cost and amount texts. Its only
 * behavior is ConditionSetActive, which switches go_Condition on or off.
 */
using UnityEngine;
using UnityEngine.UI;

/*************************
 * Element for HUD GOO BAR
 *************************/
public class Element_Upgrade : MonoBehaviour {
	
	/* ======================= GOO BAR ELEMENT ======================= */ 
	public Image img_Icon;
	public Text txt_Name;
	public Text txt_Explain;
	public Text txt_Level;
	public Text txt_Condition;
	public Text txt_Cost;
	public Text txt_LevelUp;
	/* ---------------------------------------------------------------- */
	public Text txt_Amount;
	public GameObject go_Condition;
	public GameObject go_Locker;

	//========================================================================================
	public void ConditionSetActive(bool active)
	{
		go_Condition.SetActive(active);
	}
}
