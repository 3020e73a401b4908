/*
 * Lists the animation phases In, Idle and Out, plus None and All.
 */
using UnityEngine;

public enum eAnimationMode
{
	None,
	In,
	Idle,
	Out,
	All
}
