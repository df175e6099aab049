using System;
using UnityEngine;

/// <summary>
/// dotnet run --project example -- [menu|metropolis|TrainingFacility], then one command a line on
/// standard input. At the end of input it shows the HUD and saves PlayerPrefs, as Unity does on quit.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.UseFile("PlayerPrefs.json");
		Game game = new Game(Console.Out);
		try
		{
			game.Load(args.Length > 0 ? args[0] : "menu");
		}
		catch (ArgumentException e)
		{
			Console.WriteLine("error: " + e.Message + " (menu, metropolis or TrainingFacility)");
			Environment.Exit(1);
		}
		string line;
		while ((line = Console.ReadLine()) != null)
			game.Run(line);
		game.Run("show");
		PlayerPrefs.Save();
	}
}
