/*
 * Shows a text popup at a screen position for one second; Awake hides it and publishes this
 * component as the static instance that callers use.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TotalHpEffect : MonoBehaviour
{
	public static TotalHpEffect instance;

	public Text txt_Effect;

	private const float showTime = 1f;
	private Coroutine effectRoutine;

	//========================================================================================
	void Awake()
	{
		instance = this;
		txt_Effect.gameObject.SetActive(false);
	}

	//========================================================================================
	public void Emit(string text, Vector3 screenPos)
	{
		txt_Effect.text = text;
		txt_Effect.transform.position = screenPos;

		// Stopping the running routine lets a second Emit within the second restart the full
		// one-second display, so the older routine cannot hide the new text early.
		if (effectRoutine != null)
		{
			StopCoroutine(effectRoutine);
		}
		effectRoutine = StartCoroutine(EffectRoutine());
	}

	//========================================================================================
	IEnumerator EffectRoutine()
	{
		txt_Effect.gameObject.SetActive(true);

		yield return new WaitForSeconds(showTime);

		txt_Effect.gameObject.SetActive(false);
	}
}
