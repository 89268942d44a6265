/*
 * Controls the bottom bar's position and the spin tear skill. OnClickSpinTear starts a coroutine
 * that switches SpinnerManager's spin step effect on for 30 s and then off. An isDuration flag,
 * indexed by BottomUIType, blocks a restart while the skill runs. HideAllUI and ShowAllUI move the
 * bar at once, while HideAnimation and ShowAnimation slide it over one second.
 */
using UnityEngine;
using System.Collections;

public class BottomUIManager : MonoBehaviour
{
	public static BottomUIManager instance;

	public RectTransform rect_BottomBar;
	public Animator animator_BtnSpinTear;

	private Vector2 origin_BottomBar = new Vector2(0, 0);
	private Vector2 hide_BottomBar = new Vector2(0, -200);

	// seconds that the spin tear skill lasts
	private const float spinTearDuration = 30;
	/// <summary>
	/// One flag for each BottomUIType value.
	/// </summary>
	private bool[] isDuration = new bool[1];

	//========================================================================================
	void Awake()
	{
		instance = this;
	}

	//========================================================================================
	public bool IsDuration(BottomUIType type)
	{
		return isDuration[(int)type];
	}

	//========================================================================================
	public void OnClickSpinTear()
	{
		SoundManager.instance.PlayFx(SoundManager.instance.sfx_UITap);

		// While the skill runs, a click only plays the tap sound.
		if (!isDuration[(int)BottomUIType.SpinTear])
		{
			StartCoroutine(SpinTearRoutine());
		}
	}

	//========================================================================================
	IEnumerator SpinTearRoutine()
	{
		// The flag is set before the first yield, so a second click in the same frame starts no
		// second routine.
		isDuration[(int)BottomUIType.SpinTear] = true;
		SpinnerManager.instance.SpinStepEffectOn();

		// WaitForSeconds counts scaled game time.
		yield return new WaitForSeconds(spinTearDuration);

		SpinnerManager.instance.SpinStepEffectOff();
		isDuration[(int)BottomUIType.SpinTear] = false;
	}

	//========================================================================================
	public void SpinBlink()
	{
		animator_BtnSpinTear.Play("Blink", 0, 0);
	}

	//========================================================================================
	public void HideAllUI()
	{
		rect_BottomBar.anchoredPosition = hide_BottomBar;
	}

	//========================================================================================
	public void ShowAllUI()
	{
		rect_BottomBar.anchoredPosition = origin_BottomBar;
	}

	//========================================================================================
	public void HideAnimation()
	{
		StartCoroutine(MoveRoutine(origin_BottomBar, hide_BottomBar));
	}

	//========================================================================================
	public void ShowAnimation()
	{
		StartCoroutine(MoveRoutine(hide_BottomBar, origin_BottomBar));
	}

	//========================================================================================
	IEnumerator MoveRoutine(Vector2 from, Vector2 to)
	{
		float timer = 0;

		// The timer itself is the Lerp fraction, so the slide takes one second: at 1/30 s per
		// frame, 30 frames. On the last frame the timer may pass 1, and Lerp clamps it so the bar
		// ends exactly at to.
		while (timer < 1)
		{
			timer += Time.deltaTime;
			rect_BottomBar.anchoredPosition = Vector2.Lerp(from, to, timer);

			yield return null;
		}
	}
}
