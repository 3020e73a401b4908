using System;
using UnityEngine;

/// <summary>
/// An int kept in saved preferences under key; the scene gives the key and the default. Every write
/// is saved at once, so the value survives a restart.
/// </summary>
[System.Serializable]
public class PlayerPreference
{
	public string key;
	public int defaultValue;

	public int val
	{
		get { return PlayerPrefs.GetInt(key, defaultValue); }
		set
		{
			PlayerPrefs.SetInt(key, value);
			PlayerPrefs.Save();
		}
	}
}

/// <summary>
/// A bool kept in saved preferences, stored as 1 or 0.
/// </summary>
[System.Serializable]
public class PlayerPreferenceBool
{
	public string key;
	public bool defaultValue;

	public bool val
	{
		get { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0; }
		set
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
			PlayerPrefs.Save();
		}
	}
}

/// <summary>
/// An enum value kept in saved preferences as its number; Manager.PlayerPreferenceSkin derives from it.
/// </summary>
[System.Serializable]
public class PlayerPreferenceEnum<T> where T : struct, Enum
{
	public string key;
	public T defaultValue;

	public T val
	{
		get { return (T)Enum.ToObject(typeof(T), PlayerPrefs.GetInt(key, Convert.ToInt32(defaultValue))); }
		set
		{
			PlayerPrefs.SetInt(key, Convert.ToInt32(value));
			PlayerPrefs.Save();
		}
	}
}
