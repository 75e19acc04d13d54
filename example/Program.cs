// The start: a console program that plays Unity's part for the pop-up book.
using System;
using UnityEngine;

/// <summary>
/// Boots the game (the RV product screen with the argument "rv"), then reads commands from
/// standard input, one a line, until the end or "quit", echoing each as "> cmd". The host log
/// (Debug.Log, sounds, panels, URLs, shares, scenes) prints as it comes.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Player.LogWriter = Console.Out;
		Host.Output = Console.Out;
		Host.Boot(Array.IndexOf(args, "rv") >= 0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + line);
			Host.Command(line);
			if (line.ToLowerInvariant() == "quit" || !Player.Running)
			{
				break;
			}
		}
		StatsServer.Stop();
	}
}
