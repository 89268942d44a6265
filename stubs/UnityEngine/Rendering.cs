// Stand-in for Unity's renderers, effects and sound: nothing is drawn or heard, each keeps its state
// (sprite and colour, whether particles play and how many were emitted, the animator's state, the clips played).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public int sortingOrder;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public int emittedCount;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Emit(int count)
		{
			emittedCount += count;
		}
	}

	public class Animator : Component
	{
		public string state = string.Empty;

		public void Play(string stateName)
		{
			state = stateName;
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}
}
