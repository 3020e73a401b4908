/*
 * Names nine anchor points on a three-by-three grid, plus Current as the zero value.
 */
using UnityEngine;

public enum eAlignment
{
	Current,
	TopLeft,
	TopCenter,
	TopRight,
	LeftCenter,
	Center,
	RightCenter,
	BottomLeft,
	BottomCenter,
	BottomRight
}
