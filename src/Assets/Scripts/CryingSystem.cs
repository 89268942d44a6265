/*
 * Each cry adds hpPerCry_Original to the player's total and moves a gauge that wraps after ten
 * cries; ShowCry only plays the animation.
 */
using UnityEngine;

public class CryingSystem : MonoBehaviour
{
	public static CryingSystem instance;

	public Animator animator_Character;

	// cries that fill the cry gauge once
	private const int criesPerGauge = 10;
	private int cryCount;

	//========================================================================================
	void Awake()
	{
		instance = this;
	}

	//========================================================================================
	public void ShowCry()
	{
		// Layer 0 at normalized time 0 restarts the animation even while it is already playing.
		animator_Character.Play("Cry", 0, 0);
	}

	//========================================================================================
	public void OneCryProcess()
	{
		PlayerData.GainHp(PlayerData.hpPerCry_Original);

		// After nine cries the gauge shows 0.9; the tenth cry brings it back to 0.
		cryCount = (cryCount + 1) % criesPerGauge;
		CryingUISystem.instance.SetCryGauge((float)cryCount / criesPerGauge);
	}
}
