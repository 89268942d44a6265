/*
 * Shows one line of global text for three seconds, as a scene-wide singleton. Both overloads set
 * the text; the enum overload looks it up by message type and language and moves the label first.
 * If the display routine is already running, the shared timer is reset so the new text gets a full
 * three seconds. Otherwise the routine is started, and it clears the text when the time runs out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class GlobalMessageSystem : MonoBehaviour
{
	public static GlobalMessageSystem instance;
	private RectTransform msgRect;
		
	public Text txt_Message;	

	private bool isMessageRoutineAlive;
	private float timer;	

	private Vector2 walkingViewMsgPos = new Vector2(0, 120);
	private Vector2 evolutionViewMsgPos = new Vector2(0, 1140);
	
	//========================================================================================
	private GlobalMessageSystem()
	{		
	}
	
	//========================================================================================
	void Awake()
	{
		instance = this;
		// Caches the label's RectTransform so the enum overload can move it.
		msgRect = txt_Message.GetComponent<RectTransform>();	
	}
	
	//========================================================================================
	public void ShowMessage(string msg)
	{
		txt_Message.text = msg;
		
		if(isMessageRoutineAlive)
		{
			timer = 0;
		}
		else
		{
			StartCoroutine ( MessageShowRoutine() );
		}
	}

	//========================================================================================
	public void ShowMessage(GlobalMessageType type)
	{
		txt_Message.text = LanguageManager.globalNotice[(int)type ,(int)PlayerData.Language];
		// The listed walking-view types place the label at y 120, and NeedStorage places it at y
		// 1140. Any other type leaves the label wherever it was last placed.
		switch(type)
		{			
		/* ===================== WALKING - GLOBAL MESSAGE ===================== */
		case GlobalMessageType.NotEnoughJewel:
		case GlobalMessageType.NotEnoughHp:
		case GlobalMessageType.AlreadyMaxLevel:
		case GlobalMessageType.NeedPlanet:
		case GlobalMessageType.AdNotFinished:
		case GlobalMessageType.AdFailed:
			msgRect.anchoredPosition = walkingViewMsgPos;
			break;
		case GlobalMessageType.NeedStorage:
			msgRect.anchoredPosition = evolutionViewMsgPos;
			break;
		}
		
		if(isMessageRoutineAlive)
		{
			timer = 0;
		}
		else
		{
			StartCoroutine ( MessageShowRoutine() );
		}
	}
	
	//========================================================================================
	IEnumerator MessageShowRoutine()
	{	
		isMessageRoutineAlive = true;
		
		timer = 0;
		
		while(true)
		{
			timer += Time.deltaTime;
			
			// timer is shared with ShowMessage, which zeroes it to extend the display.
			if(timer > 3)
			{
				break;
			}
			
			yield return null;
		}
		
		isMessageRoutineAlive = false;
		
		txt_Message.text = string.Empty;
	}
}
