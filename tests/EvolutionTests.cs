/*
 * Drags hearts with the mouse in the evolution view and checks merges against a saved set of
 * hearts. Each drag is a press, a move and a release. On the press the frame loop sends
 * OnMouseDown to the object whose circle collider holds the pressed point. It then sends
 * OnMouseDrag while the button is held and OnMouseUp on release. Results are read back from active
 * clone counts, texts, played sounds and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

// Hearts dragged onto one of the same tier evolve.
public class EvolutionTests
{
	/// <summary>
	/// Six hearts in all: 4 of tier 1 and 2 of tier 2, with tier 2 the highest reached.
	/// </summary>
	const string save = "HeartHighestTier=2 heart_1=4 heart_2=2";

	[Fact]
	public void DraggingAHeartOntoOneOfTheSameTierMergesThem()
	{
		Game.Start(save);
		Assert.Equal("6", Game.Text("EvolutionSystem.txt_HeartCount"));

		// Going by the clones the merges produce, tier-1 hearts lie at y 940 and tier-2 hearts at
		// y 780.
		Game.Run("mouse 120 940", "mouse 280 940", "mouse up", "wait 0");

		Assert.Equal(2, Game.Count("Heart1(Clone)"));
		Assert.Equal(3, Game.Count("Heart2(Clone)"));
		// There are 4 + 2 = 6 hearts before. Two tier-1 hearts become one tier-2 heart, so 2 + 3 =
		// 5 after.
		Assert.Equal("5", Game.Text("EvolutionSystem.txt_HeartCount"));
		Assert.True(Game.Played(SoundManager.instance.sfx_EvolCombine));
		Assert.Equal(2, PlayerPrefs.GetInt("heart_1"));
		Assert.Equal(3, PlayerPrefs.GetInt("heart_2"));
	}

	[Fact]
	public void DroppingBetweenTwoHeartsOfTheTierMergesWithOneOnly()
	{
		Game.Start(save);

		Game.Run("mouse 600 940", "mouse 360 940", "mouse up", "wait 0");

		Assert.Equal(2, Game.Count("Heart1(Clone)"));
		Assert.Equal(3, Game.Count("Heart2(Clone)"));
		Assert.Equal(2, PlayerPrefs.GetInt("heart_1"));
		Assert.Equal(3, PlayerPrefs.GetInt("heart_2"));
	}

	[Fact]
	public void DroppingOntoAnotherTierMergesNothing()
	{
		Game.Start(save);

		// This drag starts on a tier-2 heart and drops on a tier-1 heart, so the counts stay at 4
		// and 2.
		Game.Run("mouse 120 780", "mouse 280 940", "mouse up", "wait 0");

		Assert.Equal(4, Game.Count("Heart1(Clone)"));
		Assert.Equal(2, Game.Count("Heart2(Clone)"));
		Assert.Equal("6", Game.Text("EvolutionSystem.txt_HeartCount"));
	}

	[Fact]
	public void ANewHighestTierGetsItsPlanetAndMessage()
	{
		Game.Start(save);
		Assert.False(Game.Find("Planet3").activeSelf);

		// Two tier-2 hearts make the first tier-3 heart, which raises the saved highest tier from
		// 2 to 3.
		Game.Run("mouse 120 780", "mouse 280 780", "mouse up", "wait 0");

		Assert.Equal(1, Game.Count("Heart3(Clone)"));
		Assert.True(Game.Find("Planet3").activeSelf);
		Assert.Equal("Marguerite Heart", Game.Text("GlobalMessageSystem.txt_Message"));
		Assert.True(Game.Played(SoundManager.instance.sfx_EvolNew));
		Assert.Equal(3, PlayerPrefs.GetInt("HeartHighestTier"));
	}

	[Fact]
	public void OwnedUpgradesMakeDoubleAndTripleEvolution()
	{
		Game.Start("HeartHighestTier=4 heart_1=4 upgrade_5=1");
		// With upgrade 5 owned and its rate at 1, this merge of two tier-1 hearts is expected to
		// yield a tier-3 heart.
		PlayerData.upgrade_DoubleEvolutionRate = 1;

		Game.Run("mouse 120 940", "mouse 280 940", "mouse up", "wait 0");
		Assert.Equal(1, Game.Count("Heart3(Clone)"));

		PlayerPrefs.SetInt("upgrade_6", 1);
		PlayerData.upgrade_TripleEvolutionRate = 1;
		// With upgrade 6 also owned and its rate at 1, the next merge yields tier 4. The two
		// merges use up all four tier-1 hearts, which leaves heart_1 at 0.
		Game.Run("mouse 440 940", "mouse 600 940", "mouse up", "wait 0");
		Assert.Equal(1, Game.Count("Heart4(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("heart_1"));
	}
}
