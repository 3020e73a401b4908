using UnityEngine;

/// <summary>
/// Reference to a sound of the game, set in the scene; SoundEventManager plays it.
/// </summary>
[System.Serializable]
public class RefAudioClip
{
	public AudioClip clip;
}
