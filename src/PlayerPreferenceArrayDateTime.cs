/*
 * Declares indexed collections of bool and int in one, two or three dimensions, and of DateTime in
 * one dimension. Each has an onchange event and an addOnChange method that takes a parameterless
 * callback.
 */
using System;
using UnityEngine;

public interface IPlayerPreferenceArrayBool
{
	/// <summary>
	/// The event takes one int per indexer dimension, followed by a value of the element type.
	/// </summary>
	event Action<int, bool> onchange;
	
	void addOnChange(Action a);
	
	bool this[int index]
	{
		get; set;
	}
}


public interface IPlayerPreferenceArray2DBool
{
	event Action<int, int, bool> onchange;
	
	void addOnChange(Action a);
	
	bool this[int index1, int index2]
	{
		get; set;
	}
}


public interface IPlayerPreferenceArray3DBool
{
	event Action<int, int, int, bool> onchange;
	
	void addOnChange(Action a);
	
	bool this[int index1, int index2, int index3]
	{
		get; set;
	}
}


public interface IPlayerPreferenceArrayInt
{
	event Action<int, int> onchange;
	
	void addOnChange(Action a);
	
	int this[int index]
	{
		get; set;
	}
}


public interface IPlayerPreferenceArray2DInt
{
	event Action<int, int, int> onchange;
	
	void addOnChange(Action a);
	
	int this[int index1, int index2]
	{
		get; set;
	}
}


public interface IPlayerPreferenceArray3DInt
{
	event Action<int, int, int, int> onchange;
	
	void addOnChange(Action a);
	
	int this[int index1, int index2, int index3]
	{
		get; set;
	}
}


/// <summary>
/// DateTime has only this one-dimensional form.
/// </summary>
public interface IPlayerPreferenceArrayDateTime
{
	event Action<int, DateTime> onchange;
	
	void addOnChange(Action a);
	
	DateTime this[int index]
	{
		get; set;
	}
}
