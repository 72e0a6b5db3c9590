using System;
using UnityEngine;

/// <summary>
/// The start program: opens the main menu, then reads one command a line from standard input
/// until it ends or the game quits. Progress is kept in prefs.txt in the working folder.
/// </summary>
public static class Program
{
	public static void Main()
	{
		PlayerPrefs.load("prefs.txt");
		Session session = new Session(Console.Out);
		session.start();
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			session.command(line);
			PlayerPrefs.Save();
		}
		PlayerPrefs.Save();
	}
}
