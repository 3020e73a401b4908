/*
 * Enumerates particle event kinds, with None as the zero default.
 */
using UnityEngine;

public enum ParticleEvent {
	None,
	Attack,
	UI
}
