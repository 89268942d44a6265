/*
 * Holds the player's state in static fields. Load reads the heart counts per tier, the unlocked
 * fairy count and the total healing points from PlayerPrefs, then sets the per-cry, per-second,
 * spin and evolution-rate values to fixed defaults. The properties read and write PlayerPrefs
 * directly on every access, with no cached copy. GainHp and StarEvolutionProcess save their
 * changes at once.
 */
using UnityEngine;

/// <summary>
/// the player's state, saved in PlayerPrefs
/// </summary>
public static class PlayerData
{
	/* ===================== SAVED ===================== */
	public static int unlockFairyCount;
	/// <summary>
	/// 31 tiers, indexed by tier, the same length as EvolutionSystem.starPrefabs.
	/// </summary>
	public static int[] heartCount = new int[31];
	private static HealingPoint totalHp = new HealingPoint();

	/* ===================== VALUES ===================== */
	public static SimpleHP hpPerCry_Original;
	public static SimpleHP fairy_TotalHpPerSecond;
	public static SimpleHP skill_SpinHpPerSpin;
	public static SimpleHP[] heart_Power = new SimpleHP[31];

	// one chance in that many
	public static float upgrade_DoubleEvolutionRate;
	public static float upgrade_TripleEvolutionRate;

	//========================================================================================
	public static void Load()
	{
		unlockFairyCount = PlayerPrefs.GetInt("unlockFairyCount", 0);

		for (int i = 0; i < heartCount.Length; i++)
		{
			heartCount[i] = PlayerPrefs.GetInt("heart_" + i, 0);
			heart_Power[i] = new SimpleHP(i);
		}

		// The total is saved as comma-separated integers; the default "0" gives a single value 0,
		// and a malformed part makes int.Parse throw.
		string[] savedHp = PlayerPrefs.GetString("totalHp", "0").Split(',');
		int[] hpValues = new int[savedHp.Length];
		for (int i = 0; i < savedHp.Length; i++)
		{
			hpValues[i] = int.Parse(savedHp[i]);
		}
		totalHp = new HealingPoint(hpValues);

		hpPerCry_Original = new SimpleHP(1);
		fairy_TotalHpPerSecond = new SimpleHP(0);
		skill_SpinHpPerSpin = new SimpleHP(10);
		// With the comment above, 10 means one chance in ten and 30 one chance in thirty.
		upgrade_DoubleEvolutionRate = 10;
		upgrade_TripleEvolutionRate = 30;
	}

	#region properties
	public static int HeartHighestTier
	{
		get { return PlayerPrefs.GetInt("HeartHighestTier", 1); }
		set { PlayerPrefs.SetInt("HeartHighestTier", value); }
	}

	public static int Jewel
	{
		get { return PlayerPrefs.GetInt("Jewel", 0); }
		set { PlayerPrefs.SetInt("Jewel", value); }
	}

	public static int Tear_Level
	{
		get { return PlayerPrefs.GetInt("Tear_Level", 1); }
	}

	public static bool DialogueOn
	{
		get { return PlayerPrefs.GetInt("DialogueOn", 1) == 1; }
	}

	public static int Quest_VideoShowCount
	{
		get { return PlayerPrefs.GetInt("Quest_VideoShowCount", 0); }
		set { PlayerPrefs.SetInt("Quest_VideoShowCount", value); }
	}

	public static LanguageType Language
	{
		// The stored integer is cast to the enum, so 0 is Korean.
		get { return (LanguageType)PlayerPrefs.GetInt("Language", 0); }
		set
		{
			PlayerPrefs.SetInt("Language", (int)value);
			// The setter also pushes the language to LanguageManager at once.
			LanguageManager.instance.SetLanguage(value);
		}
	}
	#endregion

	//========================================================================================
	public static int GetUpgradeLevel(int index)
	{
		return PlayerPrefs.GetInt("upgrade_" + index, 0);
	}

	//========================================================================================
	public static void GainHp(SimpleHP hp)
	{
		totalHp.Add(hp);
		// Saved in the same comma format that Load parses.
		PlayerPrefs.SetString("totalHp", string.Join(",", totalHp.Values));
	}

	//========================================================================================
	public static string GetTotalHpStr()
	{
		return totalHp.ToString();
	}

	//========================================================================================
	/// <summary>
	/// two hearts of the level go, one of level + count comes
	/// </summary>
	public static void StarEvolutionProcess(int level, int count)
	{
		// With level 3 and count 1: heartCount[3] drops by two, heartCount[4] rises by one, and
		// both are saved.
		heartCount[level] -= 2;
		heartCount[level + count]++;

		PlayerPrefs.SetInt("heart_" + level, heartCount[level]);
		PlayerPrefs.SetInt("heart_" + (level + count), heartCount[level + count]);
	}
}
