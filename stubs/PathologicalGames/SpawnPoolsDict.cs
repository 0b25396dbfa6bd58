// Stands in for the PathologicalGames pooling plug-in's SpawnPoolsDict, the type of
// PoolManager.Pools (src/PathologicalGames/PoolManager.cs). This is a working replacement written
// for this project from how the game uses it; it is not the plug-in's code. It compiles into the
// game's assembly.
using System.Collections.Generic;

namespace PathologicalGames
{
	/// <summary>
	/// The live spawn pools by name. Each SpawnPool adds itself when it wakes, under its
	/// GameObject's name if no other pool holds that name yet, and removes itself when destroyed.
	/// </summary>
	public class SpawnPoolsDict : Dictionary<string, SpawnPool>
	{
	}
}
