using System;

/// <summary>
/// Starts the game: `dotnet run --project example` (mobile build), `-- web` (web build for the
/// publisher), `-- web address` (web build for another site, at that page address), `-- demo`
/// (the touch-drive demo). Then one command a line on standard input; see README.md.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		var host = new Host(args);
		Console.Write(host.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			string seen;
			try { seen = host.Do(line); }
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
			{
				seen = "Cannot do that: " + e.Message + "\n";
			}
			if (seen == null) break;
			Console.Write(seen);
		}
	}
}
