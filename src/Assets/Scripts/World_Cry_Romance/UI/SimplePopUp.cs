/*
 * A hidable panel whose title and body are set through SetText; Awake registers the static
 * instance before the base panel's Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimplePopUp : HidablePanel
{
	public static SimplePopUp instance;

	public Text txt_Title;
	public Text txt_Body;

	//========================================================================================
	protected override void Awake()
	{
		instance = this;
		// The base Awake still runs, after the instance is set.
		base.Awake();
	}

	//========================================================================================
	public void SetText(string title, string body)
	{
		txt_Title.text = title;
		txt_Body.text = body;
	}
}
