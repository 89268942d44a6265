/*
 * Holds the UI references for one tear entry, including the heart and locker objects. Its only
 * behavior is ConditionSetActive, which switches go_Condition on or off.
 */
using UnityEngine;
using UnityEngine.UI;

/***********************
* Element for HUD TEAR
***********************/
public class Element_Tear : MonoBehaviour 
{
	/* ==================== TEAR ELEMENT ==================== */
	public Image img_Icon;
	public Text txt_Name;
	public Text txt_Explain;
	public Text txt_Level;
	public Text txt_Condition;
	public Text txt_Cost;
	public Text txt_LevelUp;
	/* --------------------------------------------- */
	public GameObject heart;
	public GameObject go_Condition;
	public GameObject locker;
	
	//========================================================================================
	public void ConditionSetActive(bool active)
	{
		go_Condition.SetActive(active);
	}
}
