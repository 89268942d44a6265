/*
 * Drives the heart view with touches and the mouse, and checks planet spin, charging, collection
 * and orbit zoom. Touch commands set finger positions. A finger is Began on its first frame, then
 * Moved or Stationary, and after touch up it is Ended for one frame.
 */
using UnityEngine;
using Xunit;

// Heart planets spin, charge and are collected.
public class PlanetTests
{
	static void Swipe(int y)
	{
		// A horizontal swipe of 400 pixels at height y.
		Game.Run("touch 200 " + y, "touch 600 " + y, "touch up");
	}

	[Fact]
	public void SpinningGainsHpOnlyWhileSpinTearRuns()
	{
		Game.Start("HeartHighestTier=1");
		Game.Run("press GameManager OnClickViewButton Heart");
		Vector3 before = Game.Find("Planet1").transform.position;
		// A swipe at y 300 leaves the planet in place, while one at y 1000 turns it.
		Swipe(300);
		Assert.Equal(before, Game.Find("Planet1").transform.position);

		Swipe(1000);
		Game.Run("wait 3");
		Assert.NotEqual(before, Game.Find("Planet1").transform.position);
		Assert.Equal("0", Game.TotalHp);

		Game.Run("press BottomUIManager OnClickSpinTear");
		Assert.True(Game.Get<ParticleSystem>("Planet1.spinStepEffect").isPlaying);
		Swipe(1000);
		Game.Run("wait 3");
		int gained = int.Parse(Game.TotalHp);
		Assert.True(gained > 0 && gained % 11 == 0, "a turn gains 1 per cry and 10 per spin: " + gained);
		Assert.Equal("Cry", Game.Get<Animator>("CryingSystem.animator_Character").state);

		// After 30 more seconds the spin effect has stopped, and a swipe gains nothing.
		Game.Run("wait 30");
		Assert.False(Game.Get<ParticleSystem>("Planet1.spinStepEffect").isPlaying);
		string afterSkill = Game.TotalHp;
		Swipe(1000);
		Game.Run("wait 3");
		Assert.Equal(afterSkill, Game.TotalHp);
	}

	[Fact]
	public void AChargedPlanetClickedGivesItsPowerAndChargesAgain()
	{
		Game.Start("HeartHighestTier=1");
		// At 29.5 seconds the planet isn't charged, so a click gives nothing. At 30.5 seconds it
		// shows 30/30, and a click gives 30.
		Game.Run("wait 29.5", "mouse 610 640", "mouse up");
		Assert.Equal("0", Game.TotalHp);

		Game.Run("wait 1");
		Assert.Equal("30/30", Game.Text("Menu_Heart.elements[1].txt_Progress"));
		Game.Run("mouse 610 640", "mouse up");

		Assert.Equal("30", Game.TotalHp);
		Assert.Equal("+30", Game.Text("TotalHpEffect.txt_Effect"));
		Assert.True(Game.Find("TotalHpEffect.txt_Effect").activeSelf);
		Game.Run("wait 2");
		// Two seconds after collection the charge is back at 2 of 30, and the effect text is
		// hidden.
		Assert.Equal("2/30", Game.Text("Menu_Heart.elements[1].txt_Progress"));
		Assert.False(Game.Find("TotalHpEffect.txt_Effect").activeSelf);
	}

	[Fact]
	public void ChargingIsSavedOnQuitAndResumed()
	{
		Game.Start("HeartHighestTier=2");
		Game.Run("wait 10");
		string charged = Game.Text("Menu_Heart.elements[2].txt_Progress");
		Assert.StartsWith("10/", charged);

		// Restart sends OnApplicationQuit to every object and saves PlayerPrefs before reloading,
		// so the 10 seconds of charge must come back unchanged.
		Game.Restart();

		Assert.Equal(charged, Game.Text("Menu_Heart.elements[2].txt_Progress"));
	}

	[Fact]
	public void TwoFingersZoomTheOrbitWithinItsLimits()
	{
		Game.Start("HeartHighestTier=1");
		Game.Run("press GameManager OnClickViewButton Heart");

		// Fingers spread from 100 to 600 pixels apart stop at the upper limit of 1.25. Two fingers
		// pinched onto one point stop at the lower limit of 0.8.
		Game.Run("touch 300 1000 400 1000", "touch 100 1000 700 1000", "touch up", "wait 0.1");
		Assert.Equal(1.25f, Game.Find("Orbit").transform.localScale.x, 3);

		Game.Run("touch 0 650 720 1280", "touch 360 1000 360 1000", "touch up");
		Assert.Equal(0.8f, Game.Find("Orbit").transform.localScale.x, 3);
	}
}
