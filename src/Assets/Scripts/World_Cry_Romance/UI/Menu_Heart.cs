/*
 * When the heart menu is selected, shows the tier elements up to the highest tier reached and sets
 * each name in the current language.
 */
using UnityEngine;

public class Menu_Heart : MainMenu
{
	// one element per heart tier
	public Element_Heart[] elements = new Element_Heart[30];

	//========================================================================================
	public override void OnSelected()
	{
		// Starts at 1, so element 0 is left as it is; with HeartHighestTier 3, elements 1 to 3 are
		// shown and the rest hidden.
		for (int i = 1; i < elements.Length; i++)
		{
			elements[i].gameObject.SetActive(i <= PlayerData.HeartHighestTier);
			elements[i].txt_Name.text = LanguageManager.heartName[i, (int)PlayerData.Language];
		}
	}
}
