// Stand-in for the studio's native plugin (PluginScript, AndroidPlugin.Core, GameServices,
// CollectionEventManager, AppOfTheDayU5): each call prints what it was asked; sign-in always succeeds.
using System;

public class PluginScript
{
	private static PluginScript instance;

	public string googlshare = "https://store.example/app";
	public string minipage = "https://minipage.example/app";
	public string newsletterURl = "https://newsletter.example/subscribe";

	public static PluginScript Instance
	{
		get { return instance ?? (instance = new PluginScript()); }
	}

	private static void Say(string what)
	{
		Console.WriteLine("plugin: " + what);
	}

	public void track(string page) { Say("track " + page); }
	public void showPub(int type, int position, int user) { Say("show banner"); }
	public void hidePub(int type) { Say("hide banner"); }
	public void share(string text, string subject, string title, string url) { Say("share \"" + text + "\" \"" + subject + "\" \"" + title + "\" " + url); }
	public void rate() { Say("rate"); }
	public void showMoreGames() { Say("more games"); }
	public void showOtherGames() { Say("other games"); }
	public void showMagmaFacebook() { Say("facebook page"); }
	public void showLeaderboardAchievements() { Say("leaderboards and achievements"); }
}

namespace AndroidPlugin
{
	public static class Core
	{
		public static bool IsAmazon()
		{
			return false;
		}
	}
}

public static class CollectionEventManager
{
	public static event Action eventGameServices_onSignInSucceeded;
	public static event Action eventGameServices_onSignInCanceled;
	public static event Action eventGameServices_onSignInFailed;

	internal static void SignInSucceeded()
	{
		eventGameServices_onSignInSucceeded?.Invoke();
	}

	internal static void Reset()
	{
		eventGameServices_onSignInSucceeded = null;
		eventGameServices_onSignInCanceled = null;
		eventGameServices_onSignInFailed = null;
	}
}

public static class GameServices
{
	private static bool signedIn;

	public static void signIn()
	{
		Console.WriteLine("game services: signed in");
		signedIn = true;
		CollectionEventManager.SignInSucceeded();
	}

	public static void signOut()
	{
		Console.WriteLine("game services: signed out");
		signedIn = false;
	}

	public static bool isSignedIn()
	{
		return signedIn;
	}

	internal static void Reset()
	{
		signedIn = false;
		CollectionEventManager.Reset();
	}

	public static class Leaderboards
	{
		public static void showAll() { Console.WriteLine("game services: leaderboards"); }
	}

	public static class Achievements
	{
		public static void show() { Console.WriteLine("game services: achievements"); }
	}
}

public class AppOfTheDayU5
{
	private static AppOfTheDayU5 instance;

	public static AppOfTheDayU5 Instance
	{
		get { return instance ?? (instance = new AppOfTheDayU5()); }
	}

	public void Clicked()
	{
		Console.WriteLine("plugin: app of the day");
	}
}
