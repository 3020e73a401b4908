// Stand-in for the engine's Animator, renderers and audio. An AudioClip is a blank placeholder with a name
// and a length; an AudioSource prints what starts and stops and counts a one-shot as playing for its length.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}

		public void Play(int stateNameHash)
		{
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		private float startedAt;
		private bool playing;

		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public bool isPlaying
		{
			get { return playing && (loop || Time.unscaledTime - startedAt < clip.length); }
		}

		public void Play()
		{
			playing = true;
			startedAt = Time.unscaledTime;
			Console.WriteLine("sound: " + (loop ? "loop " : "play ") + clip.name);
		}

		public void Stop()
		{
			if (playing && loop)
				Console.WriteLine("sound: stop " + clip.name);
			playing = false;
		}
	}
}
