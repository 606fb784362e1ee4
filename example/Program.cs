using System;
using System.IO;

/// <summary>
/// The start: `dotnet run --project example [-- --data DIR]`, then one command a line on standard
/// input (shared/DESIGN.md lists them).
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--data")
			{
				dataPath = Path.GetFullPath(args[i + 1]);
			}
		}
		Host host = new Host(dataPath);
		Console.Write(host.Run(""));
		string line;
		while (!host.HasQuit && (line = Console.ReadLine()) != null)
		{
			Console.Write(host.Run(line));
		}
	}
}
