/*
 * Plain holder of UI references for one collection entry; it has no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;

/*******************************
* Element for HUD COLLECTION 
*******************************/
public class Element_Collection : MonoBehaviour 
{
	/* ===================== COLLECTION ELEMENT ===================== */
	public Image img_Icon;
	public Image img_Icon2;
	public Text txt_Cost;  
	public Text txt_Bonus;
	public Text txt_Count;
	public GameObject go_Condition;
}
