using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh launch of the game through the example's scenes and loop, as a returning player with the
/// given preferences would start it; every command fails the test if a script threw.
/// </summary>
public sealed class Play
{
	// The scripts' static fields as they are at launch.
	private static Dictionary<FieldInfo, object> launch;
	private static readonly Dictionary<Manager.defi, int> seeds = new Dictionary<Manager.defi, int>();
	public readonly Game game;
	public readonly StringWriter log = new StringWriter();
	private int heard;

	private Play(int seed, object[] prefs)
	{
		if (launch == null)
		{
			launch = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(Manager).Assembly.GetTypes())
				if (!t.ContainsGenericParameters)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly)
							launch[f] = f.GetValue(null);
		}
		foreach (KeyValuePair<FieldInfo, object> f in launch)
			f.Key.SetValue(null, f.Value);
		Host.Reset();
		PlayerPrefs.DeleteAll();
		for (int i = 0; i < prefs.Length; i += 2)
			PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
		UnityEngine.Random.InitState(seed);
		Console.SetOut(log);
		game = new Game();
		Check();
	}

	/// <summary>Starts with "key", value pairs of saved preferences; the tutorial is done unless said.</summary>
	public static Play Start(params object[] prefs)
	{
		return Seeded(1, prefs);
	}

	public static Play Seeded(int seed, params object[] prefs)
	{
		object[] all = new object[prefs.Length + 6];
		new object[] { "isTutorial", 0, "firstLaunched", 1, "nbrParties", 1 }.CopyTo(all, 0);
		prefs.CopyTo(all, 6);
		return new Play(seed, all);
	}

	/// <summary>A seed whose first challenge is the one asked for, found once.</summary>
	public static int SeedFor(Manager.defi first)
	{
		if (!seeds.ContainsKey(first))
			for (int seed = 1; !seeds.ContainsKey(first); seed++)
			{
				Seeded(seed).Enter("ChallengeButton");
				seeds.TryAdd(M.typeDefi, seed);
			}
		return seeds[first];
	}

	public static Manager M
	{
		get { return Manager.Instance; }
	}

	/// <summary>Runs the typed commands; gives the last screen.</summary>
	public string Do(params string[] commands)
	{
		string screen = game.Screen();
		foreach (string command in commands)
		{
			screen = game.Do(command);
			Check();
		}
		return screen;
	}

	private static void Check()
	{
		Assert.True(Host.errors.Count == 0, string.Join("\n", Host.errors));
	}

	/// <summary>What was printed since the last call.</summary>
	public string Heard()
	{
		string all = log.ToString(), news = all.Substring(heard);
		heard = all.Length;
		return news;
	}

	public static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key, 0);
	}

	public static GameObject Find(string name)
	{
		return Build.Find(name);
	}

	/// <summary>From Home to a round of the mode's button (ArcadeButton, ChallengeButton, FreeButton),
	/// past the objective pop-up.</summary>
	public string Enter(string mode)
	{
		Do("click PlayButton", "wait 1.1", "click " + mode);
		return Do("wait 3.5");
	}

	/// <summary>The swipe from the ball that puts it through the still basket, and the wait for it to
	/// come back.</summary>
	public string Throw()
	{
		return Do("swipe 540 741 540 941", "wait 2.1");
	}

	/// <summary>The ball falls into the hoop from just above it, x from its middle, as from a throw.</summary>
	public string Drop(float x = 0f)
	{
		Rigidbody ball = Find("GestionScore").GetComponent<Rigidbody>();
		ball.useGravity = false;
		Do("wait 0.02");
		ball.transform.position = Find("Panier").transform.position + new Vector3(x, 0.5f, 0f);
		ball.velocity = new Vector3(0f, -2f, 0f);
		ball.useGravity = true;
		ball.GetComponent<Score>().testPanier2 = true;
		return Do("wait 0.4");
	}

	/// <summary>Lets the round's clock run out and the Good Job screen come in.</summary>
	public string TimeOut()
	{
		Do("wait 30");
		return Do("wait 5");
	}

	public static string Text(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}
}
