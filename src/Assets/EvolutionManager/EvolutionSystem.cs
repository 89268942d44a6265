/*
 * Lays out the saved hearts as a grid under starParent when the game starts and shows the total
 * heart count. Start runs after every Awake, so it reads PlayerData.heartCount after GameManager's
 * Awake has loaded it. The other public methods are hooks: a particle effect at a position, a
 * rate-limited evolution sound, and NewAction, which refreshes SpinnerManager and shows the tier's
 * name through GlobalMessageSystem.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvolutionSystem : MonoBehaviour
{
	public static EvolutionSystem instance;

	// one heart prefab per tier
	public GameObject[] starPrefabs = new GameObject[31];
	public Transform starParent;
	public ParticleSystem evolutionEffect;
	public Text txt_HeartCount;

	// the saved hearts are placed in rows from here
	private Vector3 firstHeartPos = new Vector3(-2.4f, 3f, 0);
	/// <summary>
	/// Four hearts per row, 1.6 units apart both across and down.
	/// </summary>
	private const int heartsPerRow = 4;
	private const float heartSpacing = 1.6f;

	//========================================================================================
	void Awake()
	{
		instance = this;
	}

	//========================================================================================
	void Start()
	{
		int count = 0;
		for (int tier = 0; tier < starPrefabs.Length; tier++)
		{
			// count carries on across tiers, so the hearts of every tier share one grid, ordered
			// by tier.
			for (int i = 0; i < PlayerData.heartCount[tier]; i++, count++)
			{
				// count 5 gives column 5 % 4 = 1 and row 5 / 4 = 1, an offset of (1.6, -1.6), so
				// (-0.8, 1.4) from starParent.
				Vector3 pos = firstHeartPos + new Vector3((count % heartsPerRow) * heartSpacing, -(count / heartsPerRow) * heartSpacing, 0);
				// The copy is placed in world space at starParent's position plus the offset, then
				// parented to starParent.
				GameObject heart = Instantiate(starPrefabs[tier], starParent.position + pos, Quaternion.identity) as GameObject;
				heart.transform.parent = starParent;
			}
		}

		RefreshStarTextAndButton();
	}

	//========================================================================================
	public void EffectEvolution(Vector3 pos)
	{
		evolutionEffect.transform.position = pos;
		evolutionEffect.Play();
	}

	//========================================================================================
	public void NewAction(int tier)
	{
		SpinnerManager.instance.CheckNewTierStar();
		SpinnerManager.instance.SetOrbitScale();

		// heartName rows are tiers and columns are LanguageType values.
		GlobalMessageSystem.instance.ShowMessage(LanguageManager.heartName[tier, (int)PlayerData.Language]);
	}

	//========================================================================================
	public void Sfx_Evolution()
	{
		SoundManager.instance.PlayLowFrequencyFx(SoundManager.instance.sfx_Evolution);
	}

	//========================================================================================
	public void RefreshStarTextAndButton()
	{
		// The shown number is the sum of all tiers.
		int count = 0;
		for (int tier = 0; tier < PlayerData.heartCount.Length; tier++)
		{
			count += PlayerData.heartCount[tier];
		}
		txt_HeartCount.text = count.ToString();
	}
}
