/*
 * Plays effect clips through one AudioSource and records when each clip last played.
 * PlayLowFrequencyFx uses those times to drop a repeat within 0.3 s, while PlayFx and
 * PlayImportantFx always play.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	public AudioSource audioSource;

	public AudioClip sfx_UITap;
	public AudioClip sfx_EvolCombine;
	public AudioClip sfx_EvolNew;
	public AudioClip sfx_Evolution;
	public AudioClip sfx_Letter;
	public AudioClip sfx_Spin;

	// a low frequency clip is skipped when it played less than this ago
	private const float lowFrequencyInterval = 0.3f;
	private Dictionary<AudioClip, float> lastPlayTimes = new Dictionary<AudioClip, float>();

	//========================================================================================
	void Awake()
	{
		instance = this;
	}

	//========================================================================================
	public void PlayFx(AudioClip clip)
	{
		audioSource.PlayOneShot(clip);
		// The time is recorded on every play, so a normal play also starts the low-frequency
		// interval for that clip.
		lastPlayTimes[clip] = Time.time;
	}

	//========================================================================================
	public void PlayLowFrequencyFx(AudioClip clip)
	{
		float lastTime;
		// A clip played at 1.0 s and asked for at 1.2 s is skipped, because 0.2 < 0.3; at 1.3 s it
		// plays. A clip never played yet has no entry and plays.
		if (lastPlayTimes.TryGetValue(clip, out lastTime) && Time.time - lastTime < lowFrequencyInterval)
		{
			return;
		}
		PlayFx(clip);
	}

	//========================================================================================
	public void PlayImportantFx(AudioClip clip)
	{
		PlayFx(clip);
	}
}
