/*
 * A clickable planet: PlanetFullCharged arms it and plays FullCharged, and the next click on it
 * disarms it, goes back to Idle and reports its index and world position to SpinnerManager.
 */
using UnityEngine;

/// <summary>
/// a planet of SpinnerManager, one per heart tier
/// </summary>
public class HeartPlanet : MonoBehaviour
{
	public int index;

	public Animator animator;
	public ParticleSystem spinStepEffect;

	private bool isFullCharged;

	//========================================================================================
	public void PlanetFullCharged()
	{
		isFullCharged = true;
		animator.Play("FullCharged");
	}

	//========================================================================================
	void OnMouseDown()
	{
		if (isFullCharged)
		{
			// The flag is cleared before the callback, so a planet reports once per charge and
			// ignores further clicks until PlanetFullCharged is called again.
			isFullCharged = false;
			animator.Play("Idle");

			SpinnerManager.instance.OnClickFullChargedPlanet(index, transform.position);
		}
	}

	//========================================================================================
	public void SpinStepOn()
	{
		spinStepEffect.Play();
	}

	//========================================================================================
	public void SpinStepOff()
	{
		spinStepEffect.Stop();
	}
}
