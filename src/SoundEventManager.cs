using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds through AudioSources on its own object, which is kept across scenes:
/// one-shots (one source per clip, or overlapping copies with PlayMulti), loops started after a delay
/// and faded in or out, and a callback once a clip has played. Delays and fades run on unscaled time,
/// so sounds go on while the game is paused. findcfg gives a clip's settings, whose globalMulVolume
/// scales that clip's volume.
/// </summary>
public class SoundEventManager : MonoBehaviour
{
	public class SoundCfg
	{
		public RefAudioClip clip;
		public float globalMulVolume = 1f;
	}

	private class Voice
	{
		public SoundCfg cfg;
		public AudioSource source;
		public bool multi;
		public bool started;
		public float delay;
		public float fade;
		public float fadeStep;
		public Action onDone;
	}

	private static SoundEventManager instance;
	private readonly List<SoundCfg> cfgs = new List<SoundCfg>();
	private readonly List<Voice> voices = new List<Voice>();

	public static SoundEventManager I
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("SoundEventManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<SoundEventManager>();
			}
			return instance;
		}
	}

	public SoundCfg findcfg(RefAudioClip clip)
	{
		foreach (SoundCfg cfg in cfgs)
			if (cfg.clip == clip)
				return cfg;
		SoundCfg added = new SoundCfg { clip = clip };
		cfgs.Add(added);
		return added;
	}

	public void Play(RefAudioClip clip)
	{
		Play(clip, null, 0f);
	}

	public void Play(RefAudioClip clip, float delay)
	{
		Play(clip, null, delay);
	}

	/// <summary>Plays clip once after delay seconds, then calls onDone when it has played.</summary>
	public void Play(RefAudioClip clip, Action onDone, float delay)
	{
		Voice v = find(clip, false);
		if (v != null)
			end(v);
		v = add(clip, false);
		v.onDone = onDone;
		begin(v, delay, 0f);
	}

	/// <summary>Plays a new copy of clip, which may overlap the copies still playing.</summary>
	public void PlayMulti(RefAudioClip clip, float delay)
	{
		Voice v = add(clip, false);
		v.multi = true;
		begin(v, delay, 0f);
	}

	public void PlayLoop(RefAudioClip clip)
	{
		PlayLoop(clip, 0f, 0f);
	}

	/// <summary>Loops clip from delay seconds on, its volume rising over fadeIn seconds; a loop that
	/// is playing goes on, one fading out comes back.</summary>
	public void PlayLoop(RefAudioClip clip, float delay, float fadeIn)
	{
		Voice v = find(clip, true);
		if (v == null)
			begin(add(clip, true), delay, fadeIn);
		else if (v.fadeStep < 0f)
		{
			v.fadeStep = fadeIn > 0f ? 1f / fadeIn : 0f;
			if (fadeIn <= 0f)
				v.fade = 1f;
		}
	}

	public void StopLoop(RefAudioClip clip)
	{
		StopLoop(clip, 1f);
	}

	/// <summary>Fades the loop of clip out over fadeOut seconds, then stops it.</summary>
	public void StopLoop(RefAudioClip clip, float fadeOut)
	{
		Voice v = find(clip, true);
		if (v == null)
			return;
		if (fadeOut <= 0f || !v.started)
			end(v);
		else
			v.fadeStep = -1f / fadeOut;
	}

	public void StopLoopNow(RefAudioClip clip)
	{
		Voice v = find(clip, true);
		if (v != null)
			end(v);
	}

	void Update()
	{
		foreach (Voice v in voices.ToArray())
		{
			if (!v.started)
			{
				v.delay -= Time.unscaledDeltaTime;
				if (v.delay > 0f)
					continue;
				start(v);
			}
			v.fade = Mathf.Clamp01(v.fade + v.fadeStep * Time.unscaledDeltaTime);
			v.source.volume = v.fade * v.cfg.globalMulVolume;
			if (v.fadeStep < 0f && v.fade <= 0f)
				end(v);
			else if (!v.source.isPlaying)
			{
				end(v);
				if (v.onDone != null)
					v.onDone();
			}
		}
	}

	private Voice find(RefAudioClip clip, bool loop)
	{
		foreach (Voice v in voices)
			if (v.cfg.clip == clip && v.source.loop == loop && !v.multi)
				return v;
		return null;
	}

	private Voice add(RefAudioClip clip, bool loop)
	{
		Voice v = new Voice { cfg = findcfg(clip), source = gameObject.AddComponent<AudioSource>() };
		v.source.clip = clip.clip;
		v.source.loop = loop;
		voices.Add(v);
		return v;
	}

	private void begin(Voice v, float delay, float fadeIn)
	{
		v.delay = delay;
		v.fade = fadeIn > 0f ? 0f : 1f;
		v.fadeStep = fadeIn > 0f ? 1f / fadeIn : 0f;
		if (delay <= 0f)
			start(v);
	}

	private void start(Voice v)
	{
		v.started = true;
		v.source.volume = v.fade * v.cfg.globalMulVolume;
		v.source.Play();
	}

	private void end(Voice v)
	{
		v.source.Stop();
		voices.Remove(v);
		Destroy(v.source);
	}
}
