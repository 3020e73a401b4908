// The host's part of the game: starts it on the Home scene, then reads one command a line from standard
// input and prints the screen after each. Preferences are kept in prefs.txt in the working folder.
using System;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		PlayerPrefs.UseFile("prefs.txt");
		Game game = new Game();
		Console.WriteLine(game.Screen());
		string line;
		while (!Host.quitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0)
				continue;
			Console.WriteLine("> " + line.Trim());
			Console.WriteLine(game.Do(line));
		}
		PlayerPrefs.Save();
	}
}
