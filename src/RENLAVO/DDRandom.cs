/*
 * DDRandom picks a seed once per run and keeps per-key System.Random instances made from it. The
 * seed history is stored in seed.ini as up to 20 numbered seed and date entries plus a running
 * count. When the file's NeedNewSeed flag is true, a new seed is drawn and recorded; otherwise the
 * newest stored seed is reused. RangeInt, RangeFloat and Value read UnityEngine.Random. DDAdRandom
 * is a separate generator seeded from the clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace RENLAVO
{
	public class DDRandom
	{
		static Dictionary<object, System.Random> s_AllRandoms = new Dictionary<object, System.Random>();

		public static bool NeedNewSeed = true;
		static int Seed = 0;
		public static void ResetRandom()
		{
			Seed = 0;
		}

		private static System.Random GetRandom(object obj)
		{
			System.Random ramdom;
			if (s_AllRandoms.TryGetValue(obj, out ramdom)) {
				return ramdom;
			}

			// Seed stays nonzero once it is drawn, so the file is read at most once until
			// ResetRandom sets Seed back to 0.
			if (NeedNewSeed && Seed == 0)
			{
				DDIni ini = new DDIni();
				ini.OpenFromDataPath("seed.ini");
				int count = ini.GetInt("count", 0);
				bool needNewSeed = ini.GetBool("NeedNewSeed", true);
				SortedDictionary<int, int> map = new SortedDictionary<int, int>();
				SortedDictionary<int, string> mapdate = new SortedDictionary<int, string>();
				// Only the last 20 numbers are scanned; with count 25 that means c6 through c25.
				int first = Math.Max(1,count - 19);
				for (int i = first; i <= count; ++i)
				{
					if (ini.ContainsKey("c" + i))
					{
						map.Add(i, ini.GetInt("c" + i, 0));
						mapdate.Add(i, ini.GetString("d" + i, string.Empty));
					}
				}
				// Trimming to 19 leaves room for the new entry, so the file never lists more than
				// 20.
				while (map.Count >= 20)
				{
					map.Remove(map.First().Key);
					mapdate.Remove(mapdate.First().Key);
				}
				if (needNewSeed)
				{
					Seed = new System.Random().Next();
					// Next() returns 0 up to int.MaxValue - 1, so adding 1 gives a seed of at
					// least 1, and Seed == 0 keeps meaning that no seed has been chosen.
					if (Seed != int.MaxValue)
					{
						Seed += 1;
					}
					count += 1;
					map.Add(count, Seed);
					mapdate.Add(count, DDDateTool.ToStringDateTime(DDDateTool.Now));

					// A fresh DDIni is written, so entries outside the kept window disappear from
					// the file.
					ini = new DDIni();
					foreach (var t in map.Reverse())
					{
						ini.SetValue("c" + t.Key, t.Value);
						ini.SetValue("d" + t.Key, mapdate[t.Key]);
					}
					ini.SetValue("count", count);
					ini.SetValue("NeedNewSeed", needNewSeed);
					ini.WriteToDataPath("seed.ini");
				}
				else
				{
					Seed = map.Reverse().First().Value;
					// A stored seed of 0 turns NeedNewSeed off, so later calls skip the file and
					// seed with 0.
					if (Seed == 0)
					{
						NeedNewSeed = false;
					}
					DDLog.Log(Seed);
				}
			}

			ramdom = new System.Random(Seed);
			s_AllRandoms.Add(obj, ramdom);

			return ramdom;
		}

		public static void Remove(object obj)
		{
			s_AllRandoms.Remove(obj);
		}

		static int Range(object obj, int min, int max)
		{
			return RangeInt(obj, min, max);
		}
		static float Range(object obj, float min, float max)
		{
			return RangeFloat(obj, min, max);
		}

		public static int RangeInt(object obj, int min, int max)
		{
			return UnityEngine.Random.Range(min, max);
		}

		public static float RangeFloat(object obj, float min, float max)
		{
			return UnityEngine.Random.Range(min, max);
		}

		public static float Value(object obj)
		{
			return UnityEngine.Random.value;
		}

		public static void DumpRandomCount()
		{
			DDLog.Log("All Random Count", s_AllRandoms.Count);
		}

	}

	class DDAdRandom
	{
		static System.Random sRandom = null;
		static System.Random myRandom
		{
			get {
				if (sRandom == null) {
					// The generator is created on first use from the clock ticks cast to int, and
					// Range's max is exclusive.
					sRandom = new System.Random((int)DateTime.Now.Ticks);
				}
				return sRandom;
			}
		}
		public static int Range(int min, int max)
		{
			return myRandom.Next(min, max);
		}
	}
}
