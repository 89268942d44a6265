/*
 * Holds the UI references for one heart entry. Its only behavior is ConditionSetActive, which
 * switches go_Condition on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class Element_Heart : MonoBehaviour 
{
	/* ==================== HEART ELEMENT ==================== */
	public Image img_Icon;
	public Image img_ProgressBar;
	public Text txt_Name;
	public Text txt_Level;
	public Text txt_Value;
	public Text txt_Progress;
	public Text txt_Cost;
	public Text txt_Increase;
	/* -------------------------------------- */
	public GameObject go_Condition;

	//========================================================================================
	public void ConditionSetActive(bool active)
	{
		go_Condition.SetActive(active);
	}
}
