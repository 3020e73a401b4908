using UnityEngine;

/// <summary>
/// This enum is used to solve moving GUI boundaries.
/// <ul>
/// <li> ParentPosition	- This uses the parent moves' position as the stating point to where the GUI Object will travel from and to. </li>
/// <li> LocalPosition - This uses the GUI Objects' local position as the stating point to where the GUI object will travel from and to. </li>
///<li> UpperScreenEdge - This sets GUI Object to travel from the left hand part of the parent and moves it up to the top the parent. </li>
///<li> LeftScreenEdge - This uses sets GUI Object to travel from the top of the parent and moves it to the left hand part the parent. </li>
///<li> RightScreenEdge - This uses sets GUI Object to travel from the bottom of the parent and moves it to the left hand part the parent. </li>
///<li> BottomScreenEdge - This uses sets GUI Object to travel from the left hand part of the parent and moves it to the bottom the parent. </li>
/// </ul>
/// </summary>
public enum ePosMove
{
	/// <summary>
	/// The first six members are described in the summary above; the rest name nine anchor points
	/// on the parent plus the object's own position.
	/// </summary>
	ParentPosition,
	LocalPosition,
	UpperScreenEdge,
	LeftScreenEdge,
	RightScreenEdge,
	BottomScreenEdge,
	UpperLeft,
	UpperCenter,
	UpperRight,
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	BottomLeft,
	BottomCenter,
	BottomRight,
	SelfPosition
}
