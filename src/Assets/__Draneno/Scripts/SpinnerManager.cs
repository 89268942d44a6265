/*
 * Drives the heart-view solar system. Planets for tiers 1 up to PlayerData.HeartHighestTier are
 * placed on three concentric orbits. Each planet charges HP over time, with progress saved to
 * PlayerPrefs. A per-frame coroutine turns one-finger drags into orbit spin with inertia and tilt,
 * two-finger pinches into zoom, and accumulated spin into cry effects and HP gains. Init must run
 * before the loop, since it caches the planet renderers the loop reads. Slot 0 of stars,
 * starRenderers and planetProcesses is never used.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SpinnerManager : MonoBehaviour
{
	public static SpinnerManager instance;

	public Transform orbit;
	public Transform bgStarOrbit;

	public HeartPlanet[] stars = new HeartPlanet[30];
	public SpriteRenderer[] starRenderers = new SpriteRenderer[30];

	public ParticleSystem onClickParticle;

	/// <summary>
	/// The three orbit capacities, 5 + 10 + 14, fill slots 1 to 29 of the 30-slot arrays.
	/// </summary>
	const int firstOrbitPlanetCount = 5;//pay attention when add or reduce plplanets
	const int secondOrbitPlanetCount = 10;
	const int thirdOrbitPlanetCount = 14;

	const float zoomSpeed = 0.0005f;
	const float rotateSpeed = 0.1f;
	const float bgStarSpeedRate = 0.1f;
	
	Vector3 scaleMax = new Vector3(1.3f, 1.3f, 1.3f);
	Vector3 scaleMin = new Vector3(0.8f, 0.8f, 0.8f);

	Vector2 currentInertiaVector = Vector2.zero;

	/// <summary>
	/// Seconds of charge accumulated per planet index; saved under "pp_" + index.
	/// </summary>
	int[] planetProcesses = new int[30];

	float accumulateRotation;
	float accumulateRotationForSound;
	const float soundThreshold = 360;

	/// <summary>
	/// Multiplier on currentInertiaVector for free spinning; it is 1 right after release and decays
	/// to a floor of 0.02.
	/// </summary>
	float inertiaRate;//0 to 1

	public Menu_Heart heartMenu;

	void Awake()
	{
		instance = this;
	}

	#region Init

	public void Init()
	{
		SetPlanetPos();

		int i = 0;
		// Restores each unlocked planet's saved charge and starts its charging routine; the loop
		// leaves i at HeartHighestTier + 1, so the next loop hides the rest.
		for (i = 1; i <= PlayerData.HeartHighestTier; i++)
		{
			stars[i].gameObject.SetActive(true);
			planetProcesses[i] = PlayerPrefs.GetInt("pp_"+i, 0);
			StartCoroutine(StarHpCreateRoutine(i));
		}
		for (; i < 30; i++)
		{
			stars[i].gameObject.SetActive(false);
		}

		// Renderers are cached for every slot, hidden ones too, because the orbital loop recolors
		// all 29 each frame.
		for (i = 1; i < 30; i++)
		{
			starRenderers[i] = stars[i].GetComponent<SpriteRenderer>();
		}
	
		StartCoroutine(OrbitalControlRoutine());
	}

	public void OnGameQuit()
	{
		// Only unlocked tiers are written, matching the keys Init reads back.
		for (int i = 1; i <= PlayerData.HeartHighestTier; i++)
		{
			PlayerPrefs.SetInt("pp_"+i, planetProcesses[i]);
		}
	}

	#endregion

	#region OrbitalControl
	IEnumerator OrbitalControlRoutine()
	{
		SetOrbitScale();
		
		bool zoomFlag = false;

		bool inertiaIsDecreasing = false;

		bool moveFlag = false;
		Vector2 prevMousePos = Vector3.zero;

		//zooming
		Vector2 prevTouchPos0 = Vector2.zero;
		Vector2 prevTouchPos1 = Vector2.zero;

		// Starts the orbit tilted by -150 degrees around world X. orbitalRotAccumulation then
		// tracks extra tilt from that point, clamped to -30..150.
		orbit.Rotate(-150, 0, 0, Space.World);
		bgStarOrbit.Rotate(-150, 0, 0, Space.World);

		float orbitalMaxRotX = 150;
		float orbitalMinRotX = -30;
		float orbitalRotAccumulation = 0;

		while (true)
		{
			if(GameManager.instance.CurrentViewType == ViewType.Heart)
			{
				if (inertiaIsDecreasing)
				{
					// Exponential decay: about 20% per second at small frame times. At 0.02 decay
					// stops, so the orbit keeps drifting slowly in the last fling direction.
					inertiaRate *= (1 - Time.deltaTime * 0.2f);
					if (inertiaRate < 0.02f)
					{
						inertiaRate = 0.02f;
						inertiaIsDecreasing = false;
					}
				}

				// Subtracting a negative adds, so both counters grow by the same angle the orbit
				// turns, with opposite sign.
				accumulateRotationForSound -= - Time.deltaTime * inertiaRate * currentInertiaVector.x;
				accumulateRotation -= - Time.deltaTime * inertiaRate * currentInertiaVector.x;

				this.orbit.Rotate(0, 0, - Time.deltaTime * inertiaRate * currentInertiaVector.x, Space.Self);
				this.bgStarOrbit.Rotate(0, 0, Time.deltaTime * inertiaRate * currentInertiaVector.x * bgStarSpeedRate, Space.World);

				//1 touch
				if (Input.touchCount == 1)
				{
					// A drag may only begin in the upper half of the screen, off UI elements and
					// on a live touch. Once moveFlag is set, it continues wherever the finger
					// goes.
					if (moveFlag || (Input.GetTouch(0).position.y > Screen.height * 0.5f 
				    	&& !EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId)
						&& Input.GetTouch(0).phase != TouchPhase.Canceled
						&& Input.GetTouch(0).phase != TouchPhase.Ended))
					{
						if (!moveFlag)
						{
							currentInertiaVector = Vector2.zero;

							prevMousePos = Input.touches[0].position;
							moveFlag = true;
							
							inertiaIsDecreasing = false;
						}
						// Horizontal finger motion spins the orbit around its own Z. Vertical
						// motion tilts it around world X at five times the rate.
						Vector2 deltaRotation = (Input.touches[0].position - prevMousePos) * 0.4f;

						accumulateRotationForSound -= rotateSpeed * deltaRotation.x;
						accumulateRotation -= rotateSpeed * deltaRotation.x;

						this.orbit.Rotate(0, 0, -rotateSpeed * deltaRotation.x, Space.Self);
						
						orbit.Rotate(rotateSpeed * deltaRotation.y * 5, 0, 0, Space.World);
						this.bgStarOrbit.Rotate(0, 0, rotateSpeed * deltaRotation.x * 0.1f, Space.Self);

						orbitalRotAccumulation += rotateSpeed * deltaRotation.y * 5;
						// Undoes any tilt past the limits: with 148 accumulated and a step of +5,
						// the sum is 153, so it rotates back by -3 and stores 150.
						if (orbitalRotAccumulation > orbitalMaxRotX)
						{
							orbit.Rotate(orbitalMaxRotX - orbitalRotAccumulation, 0 , 0, Space.World);
							orbitalRotAccumulation = orbitalMaxRotX;
						}
						else if (orbitalRotAccumulation < orbitalMinRotX)
						{
							orbit.Rotate(orbitalMinRotX - orbitalRotAccumulation, 0 , 0, Space.World);
							orbitalRotAccumulation = orbitalMinRotX;
						}

						prevMousePos = Input.touches[0].position;

						// Smooths the fling velocity toward the current per-second drag speed; it
						// becomes the inertia once the finger lifts.
						currentInertiaVector = Vector2.Lerp(currentInertiaVector, deltaRotation / Time.deltaTime, Time.deltaTime * 10);
					}
				}
				else
				{
					// Any touch count other than one ends the drag and starts the inertia decay at
					// full rate.
					if (moveFlag)
					{
						moveFlag = false;
						inertiaIsDecreasing = true;
						inertiaRate = 1;
					}
				}

				//sound effect by acc
				if (accumulateRotationForSound > 90 || accumulateRotationForSound < -90)
				{
					accumulateRotationForSound = 0;

					if (BottomUIManager.instance.IsDuration(BottomUIType.SpinTear) == true)
					{
						CryingSystem.instance.ShowCry();
					}
				}

				//rotation process per 360 degree
				if (accumulateRotation > soundThreshold || accumulateRotation < -soundThreshold)
				{
					accumulateRotation = 0;
					if (BottomUIManager.instance.IsDuration(BottomUIType.SpinTear) == true)
					{
						SoundManager.instance.PlayLowFrequencyFx(SoundManager.instance.sfx_Spin);
						CryingSystem.instance.OneCryProcess();
						PlayerData.GainHp(PlayerData.skill_SpinHpPerSpin);
						CryingUISystem.instance.RefreshTotal();
						BottomUIManager.instance.SpinBlink();
					}
				}

				//2 touch
				if (Input.touchCount == 2)
				{
					if (Input.GetTouch(0).position.y > Screen.height * 0.5f)
					{
						if (Input.GetTouch(1).position.y > Screen.height * 0.5f)
						{
							//zooming
							if (!zoomFlag)
							{
								prevTouchPos0 = Input.GetTouch(0).position;
								prevTouchPos1 = Input.GetTouch(1).position;
								zoomFlag = true;
							}
							// Pinch zoom: a 200-pixel wider finger spread adds 200 × 0.0005 = 0.1
							// to every scale axis, clamped by the x component to
							// scaleMin..scaleMax.
							float distPrev = zoomSpeed * (prevTouchPos0 - prevTouchPos1).magnitude;
							float dist = zoomSpeed * (Input.GetTouch(0).position - Input.GetTouch(1).position).magnitude;
							this.orbit.localScale += new Vector3(dist - distPrev, dist - distPrev, dist - distPrev);
							if (orbit.localScale.x > scaleMax.x)
							{
								orbit.localScale = scaleMax;
							}
							else if (orbit.localScale.x < scaleMin.x)
							{
								orbit.localScale = scaleMin;
							}
							prevTouchPos0 = Input.GetTouch(0).position;
							prevTouchPos1 = Input.GetTouch(1).position;
						}
					}
				}
				else
				{
					zoomFlag = false;
				}

				//cancel planets rotation
				for (int i = 1; i < 30; i++)
				{
					// Keeps planets upright and fakes depth. At z = 0 the scale is 6/10 = 0.6 and
					// alpha is 1. At z = 2 the scale is 0.5 and alpha is 0.8.
					stars[i].transform.rotation = Quaternion.identity;
					stars[i].transform.localScale = new Vector3(6 / (10 + stars[i].transform.position.z)
					                                            ,6 / (10 + stars[i].transform.position.z), 1);
					starRenderers[i].color = new Color(1, 1, 1, 1 - stars[i].transform.position.z * 0.1f);
				}
			}

			yield return null;
		}
	}

	#endregion

	#region HeartPlanet
	/// <summary>
	/// Activates planets for tiers reached since the last check, starts their charging, and
	/// re-spreads every orbit for the new counts.
	/// </summary>
	public void CheckNewTierStar()
	{
		for (int i = 1; i <= PlayerData.HeartHighestTier; i++)
		{
			if (!stars[i].gameObject.activeSelf)
			{
				stars[i].gameObject.SetActive(true);
				StartCoroutine(StarHpCreateRoutine(i));
			}
		}
		SetPlanetPos();
	}

	IEnumerator StarHpCreateRoutine(int index)
	{
		// Charge time is 30 seconds per tier index, counted one second at a time: planet 3 needs
		// 90 ticks. The outer loop runs once and ends with yield break.
		int timeInterval = index * 30;
		while (true)
		{
			while (planetProcesses[index] < timeInterval)
			{
				heartMenu.elements[index].img_ProgressBar.fillAmount = (float)planetProcesses[index] / timeInterval;
				heartMenu.elements[index].txt_Progress.text = planetProcesses[index] + "/" + timeInterval;
				yield return new WaitForSeconds(1);
				planetProcesses[index]++;
			}
			heartMenu.elements[index].img_ProgressBar.fillAmount = 1;
			heartMenu.elements[index].txt_Progress.text = timeInterval + "/" + timeInterval;
			stars[index].PlanetFullCharged();
			planetProcesses[index] = 0;
			yield break;
		}
	}

	public void OnClickFullChargedPlanet(int index, Vector3 planetPos)
	{
		onClickParticle.transform.position = stars[index].transform.position;
		onClickParticle.Emit(10);

		// The reward is the tier's heart power times its charge time in seconds (index × 30); the
		// cloned value leaves PlayerData.heart_Power unchanged. Charging restarts afterwards.
		SimpleHP planetHp = PlayerData.heart_Power[index].Clone();
		planetHp.Mult(index * 30);
		PlayerData.GainHp(planetHp);
		CryingUISystem.instance.RefreshTotal();

		TotalHpEffect.instance.Emit("+" + planetHp.ToString(), GameManager.instance.perspectiveCamera.WorldToScreenPoint(planetPos));

		StartCoroutine(StarHpCreateRoutine(index));
	}

	#endregion

	#region spin

	public void SetSpin(float spinSpeed)
	{
		// Sets a horizontal spin at 5% rate without changing the loop's local decay flag.
		currentInertiaVector = new Vector2(spinSpeed, 0);
		inertiaRate = 0.05f;
	}

	public void SpinStepEffectOn()
	{
		for (int i = 1; i <= PlayerData.HeartHighestTier; i++)
		{
			stars[i].SpinStepOn();
		}
	}

	public void SpinStepEffectOff()
	{
		for (int i = 1; i <= PlayerData.HeartHighestTier; i++)
		{
			stars[i].SpinStepOff();
		}
	}
	#endregion

	#region Planet scale and pos

	private void SetPlanetPos()
	{
		// Fills the orbits in order. Tier 7 gives 5 and 2 planets. Tier 20 gives 5, 10 and 5, with
		// the third orbit starting at slot 16.
		int orbit1_count = Mathf.Min(PlayerData.HeartHighestTier, firstOrbitPlanetCount);
		int orbit2_count = 0;
		int orbit3_count = 0;

		if (PlayerData.HeartHighestTier > firstOrbitPlanetCount)
		{
			orbit2_count = Mathf.Min(PlayerData.HeartHighestTier - firstOrbitPlanetCount, secondOrbitPlanetCount);
		}
		if (PlayerData.HeartHighestTier > 15)
		{
			orbit3_count = Mathf.Min(PlayerData.HeartHighestTier - secondOrbitPlanetCount - firstOrbitPlanetCount, thirdOrbitPlanetCount);
		}

		for (int i = 0; i < orbit1_count; i++)
		{
			stars[i+1].transform.localPosition = CalcPlanetPos(2.5f, orbit1_count, i);
		}

		for (int i = 0; i < orbit2_count; i++)
		{
			stars[i+1+firstOrbitPlanetCount].transform.localPosition = CalcPlanetPos(4.5f, orbit2_count, i);
		}

		for (int i = 0; i < orbit3_count; i++)
		{
			stars[i+1+firstOrbitPlanetCount+secondOrbitPlanetCount].transform.localPosition = CalcPlanetPos(6.5f, orbit3_count, i);
		}
	}

	private Vector3 CalcPlanetPos(float radius, int maxCountInOrbit, int index)
	{
		// Spreads planets evenly around a circle: with 5 planets, index 1 sits at 0.4π (72°), so
		// radius 2.5 gives about (0.77, 2.38, 0).
		float tempRate = (2 * index) / (float)maxCountInOrbit;
		return new Vector3(radius * Mathf.Cos(Mathf.PI * tempRate), radius * Mathf.Sin(Mathf.PI * tempRate), 0);
	}

	public void SetOrbitScale()
	{
		// Fewer planets allow a larger maximum zoom: 2.5 up to tier 5, 1.7 up to tier 15,
		// otherwise 1.3. A current scale above the new limit is reduced to it.
		if (PlayerData.HeartHighestTier <= firstOrbitPlanetCount)
		{
			scaleMax = new Vector3(2.5f, 2.5f, 2.5f);
		}
		else if (PlayerData.HeartHighestTier <= 15)
		{
			scaleMax = new Vector3(1.7f, 1.7f, 1.7f);
		}
		else
		{
			scaleMax = new Vector3(1.3f, 1.3f, 1.3f);
		}

		if (this.orbit.localScale.x > scaleMax.x)
		{
			this.orbit.localScale = scaleMax;
		}
	}
	#endregion
}
