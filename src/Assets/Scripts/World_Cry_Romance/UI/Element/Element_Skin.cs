/*
 * Holds the UI references for one skin entry and can tint all of its character artwork gray or
 * back to white.
 */
using UnityEngine;
using UnityEngine.UI;

/***********************
* Element for HUD SKIN 
***********************/
public class Element_Skin : MonoBehaviour 
{
	/* ========================= SKIN ELEMENT ========================= */
	public GameObject parent_Char;
	Image[] img_Chars;

	public Text txt_Bonus;
	public GameObject go_Bonus;
	/* ---------------------------------------------------------------- */
	public Text txt_Name;
	public Text txt_Condition;
	public Text txt_Purchase;
	public Text txt_Cost;
	public GameObject go_Jewel;
	/* ---------------------------------------------------------------- */
	public GameObject go_Condition;

	/* ================ DON'T MEDDLE IN ================ */
	public Image img_Button;

	//========================================================================================
	void Awake()
	{
		// Collects the Images under parent_Char once, including parent_Char's own Image if it has
		// one. By default GetComponentsInChildren skips inactive children, and images added later
		// are not in the list.
		img_Chars = parent_Char.GetComponentsInChildren<Image>();
	}
	
	//========================================================================================
	public void ConditionSetActive(bool active)
	{
		go_Condition.SetActive(active);
	}

	//========================================================================================
	public void SetCharacterDark(bool toDark)
	{
		// Image color multiplies the sprite, so gray darkens the artwork and white restores the
		// sprite's own colors.
		if(toDark)
		{
			for(int i=0; i<img_Chars.Length; i++)
			{
				img_Chars[i].color = Color.gray;
			}
		}
		else
		{
			for(int i=0; i<img_Chars.Length; i++)
			{
				img_Chars[i].color = Color.white;
			}
		}
	}
}
