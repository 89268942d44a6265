/*
 * Plain holder of UI references for one quest entry, with no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;

/************************
 * Element for HUD Quest
 ****/
public class Element_Quest : MonoBehaviour 
{
	/* ========================= QUEST ELEMENT ========================= */
	public Image img_ProgressBar;
	public Text txt_Explain;
	public Text txt_Progress;
	public Text txt_Reward;
	public Text txt_Block;

	public GameObject go_Block;
}
