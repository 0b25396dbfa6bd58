// The example host's entry point: boots the game and reads input lines until "quit" or the end of
// standard input. See Host.Help for the commands.
using System;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			// a fixed seed, so that a session's input replays the same game
			UnityEngine.Random.InitState(1);
			Host.Boot();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				Console.WriteLine("> " + line);
				if (!Host.Execute(line)) break;
			}
			return 0;
		}
	}
}
