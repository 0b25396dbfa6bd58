// Stands in for the PathologicalGames pooling plug-in's SpawnPool. This is a working replacement
// written for this project from how the game calls it (src/RENLAVO/DDPool.cs); it is not the
// plug-in's code. It compiles into the game's assembly, beside src/PathologicalGames/PoolManager.cs,
// and makes and destroys instances through InstanceHandler there.
//
// A pool keeps, per prefab, the instances it has made. Spawning reuses a despawned instance of
// that prefab when one is free, else makes a new one. Spawned instances sit under the pool's
// transform, at the prefab's local pose, and are active. Despawning deactivates an instance and
// keeps it, under the pool (or a given parent), for the next spawn of its prefab. A spawned sound
// is played and despawned by the pool once it stops playing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPool : MonoBehaviour
	{
		// the instances of one prefab, and which of them are free for reuse (oldest first)
		class PrefabInstances
		{
			public GameObject prefab;
			public readonly List<Transform> despawned = new List<Transform>();
		}

		// every live pool, so an instance despawned through another pool can be handed over
		static readonly List<SpawnPool> sLivePools = new List<SpawnPool>();

		// (keyed by reference: two destroyed objects compare equal under Unity's rules)
		readonly Dictionary<GameObject, PrefabInstances> mByPrefab = new Dictionary<GameObject, PrefabInstances>(ReferenceEqualityComparer.Instance);
		// every instance this pool made or took over -> its prefab's record
		readonly Dictionary<Transform, PrefabInstances> mInstances = new Dictionary<Transform, PrefabInstances>(ReferenceEqualityComparer.Instance);
		readonly HashSet<Transform> mSpawned = new HashSet<Transform>(ReferenceEqualityComparer.Instance);
		// sounds spawned by Spawn(AudioSource, bool), despawned when they stop playing
		readonly List<AudioSource> mPlaying = new List<AudioSource>();
		string mRegisteredName;

		void Awake()
		{
			sLivePools.Add(this);
			string key = gameObject.name;
			if (key != null && !PoolManager.Pools.ContainsKey(key))
			{
				PoolManager.Pools.Add(key, this);
				mRegisteredName = key;
			}
		}

		void OnDestroy()
		{
			sLivePools.Remove(this);
			SpawnPool registered;
			if (mRegisteredName != null && PoolManager.Pools.TryGetValue(mRegisteredName, out registered) && ReferenceEquals(registered, this))
				PoolManager.Pools.Remove(mRegisteredName);
			mRegisteredName = null;
			// instances under the pool go with it; those elsewhere are left alone and forgotten
			mByPrefab.Clear();
			mInstances.Clear();
			mSpawned.Clear();
			mPlaying.Clear();
		}

		/// <summary>
		/// Spawns an instance of prefab: a despawned one of this prefab if one is free, else a new
		/// one. It is put under the pool's transform at the prefab's local position, rotation and
		/// scale, and activated. Returns its transform.
		/// </summary>
		public Transform Spawn(GameObject prefab)
		{
			if (prefab == null) throw new ArgumentNullException("prefab", "SpawnPool.Spawn: the prefab is null or destroyed.");

			PrefabInstances record;
			if (!mByPrefab.TryGetValue(prefab, out record))
			{
				record = new PrefabInstances { prefab = prefab };
				mByPrefab.Add(prefab, record);
			}

			Transform inst = null;
			while (record.despawned.Count > 0)
			{
				Transform t = record.despawned[0];
				record.despawned.RemoveAt(0);
				if (t != null) { inst = t; break; }
				mInstances.Remove(t);
			}

			Transform prefabTransform = prefab.transform;
			if (inst == null)
			{
				Prune();
				GameObject made = InstanceHandler.InstantiatePrefab(prefab, prefabTransform.position, prefabTransform.rotation);
				if (made == null) throw new InvalidOperationException("SpawnPool.Spawn: instantiating " + prefab.name + " gave no object.");
				inst = made.transform;
				mInstances[inst] = record;
			}

			if (inst.parent != transform) inst.SetParent(transform, false);
			inst.localPosition = prefabTransform.localPosition;
			inst.localRotation = prefabTransform.localRotation;
			inst.localScale = prefabTransform.localScale;
			mSpawned.Add(inst);
			inst.gameObject.SetActive(true);
			return inst;
		}

		/// <summary>
		/// Spawns an instance of the prefab that carries this AudioSource, sets its loop flag and plays
		/// it. The pool despawns it by itself once it has stopped playing (a looping sound only once it
		/// is stopped). Returns the instance's AudioSource.
		/// </summary>
		public AudioSource Spawn(AudioSource prefab, bool loop)
		{
			if (prefab == null) throw new ArgumentNullException("prefab", "SpawnPool.Spawn: the AudioSource prefab is null or destroyed.");
			Transform inst = Spawn(prefab.gameObject);
			AudioSource source = inst.GetComponent<AudioSource>() ?? inst.GetComponentInChildren<AudioSource>();
			if (source == null) throw new InvalidOperationException("SpawnPool.Spawn: the instance of " + prefab.name + " has no AudioSource.");
			source.loop = loop;
			source.Play();
			if (!mPlaying.Exists(s => ReferenceEquals(s, source))) mPlaying.Add(source);
			return source;
		}

		/// <summary>Despawns an instance: deactivates it and keeps it under the pool for reuse.</summary>
		public void Despawn(Transform instance)
		{
			Despawn(instance, null);
		}

		/// <summary>
		/// Despawns an instance: deactivates it and keeps it for reuse under parent (the pool's
		/// transform when parent is null). An instance made by another pool is taken over by this one.
		/// Despawning an instance that is not spawned only logs a warning.
		/// </summary>
		public void Despawn(Transform instance, Transform parent)
		{
			if (instance == null)
			{
				Debug.LogWarning("SpawnPool.Despawn: the instance is null or destroyed.");
				return;
			}

			PrefabInstances record;
			if (!mInstances.TryGetValue(instance, out record)) record = TakeOver(instance);
			if (record == null)
			{
				Debug.LogWarning("SpawnPool.Despawn: " + instance.name + " was not spawned by a pool; it is only deactivated.");
				instance.gameObject.SetActive(false);
				instance.SetParent(parent != null ? parent : transform, false);
				return;
			}
			if (!mSpawned.Remove(instance))
			{
				Debug.LogWarning("SpawnPool.Despawn: " + instance.name + " is already despawned.");
				return;
			}

			ForgetSound(instance);
			instance.gameObject.SetActive(false);
			Transform to = parent != null ? parent : transform;
			if (instance.parent != to) instance.SetParent(to, false);
			record.despawned.Add(instance);
		}

		// moves the record of an instance made by another live pool to this one
		PrefabInstances TakeOver(Transform instance)
		{
			foreach (SpawnPool other in sLivePools)
			{
				if (ReferenceEquals(other, this)) continue;
				PrefabInstances theirs;
				if (!other.mInstances.TryGetValue(instance, out theirs)) continue;
				bool spawned = other.mSpawned.Remove(instance);
				other.mInstances.Remove(instance);
				theirs.despawned.RemoveAll(t => ReferenceEquals(t, instance));
				other.ForgetSound(instance);

				PrefabInstances mine;
				if (!mByPrefab.TryGetValue(theirs.prefab, out mine))
				{
					mine = new PrefabInstances { prefab = theirs.prefab };
					mByPrefab.Add(theirs.prefab, mine);
				}
				mInstances[instance] = mine;
				if (spawned) mSpawned.Add(instance);
				else mine.despawned.Add(instance);
				return mine;
			}
			return null;
		}

		// forgets instances destroyed by someone else
		void Prune()
		{
			mSpawned.RemoveWhere(t => t == null);
			var dead = new List<Transform>();
			foreach (Transform t in mInstances.Keys) if (t == null) dead.Add(t);
			foreach (Transform t in dead) mInstances.Remove(t);
		}

		void ForgetSound(Transform instance)
		{
			mPlaying.RemoveAll(s => s == null || s.transform.IsChildOf(instance));
		}

		void Update()
		{
			if (mPlaying.Count == 0) return;
			mPlaying.RemoveAll(s => s == null);
			foreach (AudioSource source in mPlaying.ToArray())
			{
				if (source.isPlaying) continue;
				mPlaying.RemoveAll(s => ReferenceEquals(s, source));
				Transform inst = InstanceOf(source.transform);
				if (inst != null && mSpawned.Contains(inst)) Despawn(inst);
			}
		}

		// the pooled instance a component's transform belongs to (itself or an ancestor)
		Transform InstanceOf(Transform t)
		{
			for (; t != null; t = t.parent)
				if (mInstances.ContainsKey(t)) return t;
			return null;
		}
	}
}
