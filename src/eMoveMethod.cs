/*
 * Lists movement patterns: left-right and up-down, plus clockwise and counter-clockwise circles in
 * three planes.
 */
using UnityEngine;

public enum eMoveMethod
{
	LeftRight,
	UpDown,
	CircularXY_Clockwise,
	CircularXY_CounterClockwise,
	CircularXZ_Clockwise,
	CircularXZ_CounterClockwise,
	CircularYZ_Clockwise,
	CircularYZ_CounterClockwise
}
