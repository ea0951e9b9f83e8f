using System;

/// <summary>
/// Starts at scene 0, or at the scene given as argument, and plays one line of standard input a
/// frame until the input ends or a script quits.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		var host = new Host(Console.Out);
		host.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while (!UnityEngine.Application.quitting && (line = Console.ReadLine()) != null)
		{
			host.Run(line);
		}
	}
}
