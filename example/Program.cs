// The host's part: builds the scenes the scripts load and plays the commands typed on standard
// input, one a line, starting in ModeSelection or in the scene named as the argument.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.Run("load " + (args.Length > 0 ? args[0] : "ModeSelection"));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Host.Run(line);
		}
	}
}
