/*
 * Routes pool instantiation and destruction through optional static delegates, falling back to
 * GameObject.Instantiate and Object.Destroy when none is assigned, and exposes one shared static
 * dictionary of spawn pools.
 */
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// Used to more robustly control Instantiation and Destruction of 
    /// Transforms and GameObjects by implementing the delegates
    /// InstantiateDelegate and DestroyDelegate.
    /// </summary>
    public static class InstanceHandler
    {
        #region Delegates for Custom Control

        // Delegate for 3 argument instantiation.
        public delegate GameObject InstantiateDelegate(
            GameObject prefab, Vector3 pos, Quaternion rot
            );
        /// <summary>
        /// This is a multicast delegate: if several handlers are combined, all of them run, and
        /// InstantiatePrefab returns the instance from the last one.
        /// </summary>
        public static InstantiateDelegate InstantiateDelegates;

        // Destructor delegate. Override this delegate to provide
        // your own destructor beyond GameObject.Destroy()..
        public delegate void DestroyDelegate(GameObject instance);
        public static DestroyDelegate DestroyDelegates;

        #endregion


        #region Methods

        internal static GameObject InstantiatePrefab(GameObject prefab,
            Vector3 pos, Quaternion rot
            )
        {
            if (InstantiateDelegates != null)
                return InstantiateDelegates(prefab, pos, rot
                    );
            else return GameObject.Instantiate(prefab, pos, rot
                    );
        }

        internal static void DestroyInstance(GameObject instance)
        {
            // A custom destroy delegate fully replaces Object.Destroy, so the instance is only
            // destroyed if the delegate does it.
            if (DestroyDelegates != null) DestroyDelegates(instance);
            else Object.Destroy(instance);
        }
        #endregion
    }

    public static class PoolManager
    {
        #region Fields
        // There is exactly one instance of SpawnPools and not an instance per pool.
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
        #endregion
    }
}
