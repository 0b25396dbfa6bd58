// The example host's entry point: boots the game and reads input lines until "quit" or the end of
// standard input. See Host.Help for the commands.
using System;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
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
