using System;

/// <summary>The start: builds a level (MainMenu when none is named) and runs the commands read from standard input.</summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Commands.Start(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null && Commands.Run(line)) { }
	}
}
