/*
 * Finds descendants of a Transform, or of a scene's root objects, by name. A name without '/' is
 * matched against the start node, then depth-first through its subtree. A name with '/' is split
 * into segments and matched as a chain of parent and child names, starting at the node or at any
 * descendant. The generic and GameObject variants convert the first hit, and return null when
 * nothing matches.
 */
using System;
using UnityEngine;

namespace RENLAVO
{
    public static class DDTransform
    {
		// this method only find from classed transform, not include GameObject
        private static Transform __ddexFindFullPathDescendant(Transform t, string []names, int idx)
        {
            // Matches segment idx at t, then the remaining segments among t's children, trying
            // children in order and returning the first full match; running out of segments
            // without a match gives null.
            if (idx >= names.Length) {return null; }
            // A ".." segment moves to t's parent without checking t's name, so the next segment is
            // compared with that parent's own name; at a root it fails.
            if (names[idx] == "..")
            {
                if(t.parent)
                {
                    return __ddexFindFullPathDescendant(t.parent, names, idx + 1);
                }
                return null;            
            }
            if(t.name == names[idx])
            {
                if (idx + 1 == names.Length)
                {
                    // pathIdx对了，而且path遍历完了，找到了。
                    return t;
                }
                // path遍历没完，继续遍历子节点，找可能的匹配;
                foreach (Transform c in t)
                {
                    Transform found = __ddexFindFullPathDescendant(c, names, idx + 1);
                    if(found) { return found; }
                }
            }
            return null;
        }


        /// <summary>
        /// Tries the path anchored at t first, then anchored at each descendant depth-first, so
        /// with several matches the first in preorder wins.
        /// </summary>
        private static Transform ddexFindFullPathDescendant(Transform t, string []names)
        {
            Transform found = __ddexFindFullPathDescendant(t, names, 0);
            if (found) { return found; }
            foreach(Transform c in t)
            {
                found = ddexFindFullPathDescendant(c, names);
                if(found) { return found;}
            }
            return null;
        }

        private static Transform __ddexFindFullPathDescendant(Transform t, string name)
        {
            string []names;
            // A leading '/' is dropped and does not anchor the path, so "/A/B" and "A/B" behave
            // the same; either matches a node named A, anywhere under t or t itself, that has a
            // direct child B.
            if (name.StartsWith("/")) { names = name.Substring(1).Split('/'); } else { names = name.Split('/'); }
            return ddexFindFullPathDescendant(t, names);
        }


        private static Transform __ddexFindSinglePathDescendant(Transform t, string name)
        {
            // Each child's name is checked before its subtree is searched, then the next child is
            // tried.
            foreach(Transform c in t)
            {
                if(c.name == name) { return c; }
                Transform found = __ddexFindSinglePathDescendant(c, name);
                if(found) { return found; }
            }
            return null;
        }


        public static Transform ddexFindDescendant(this Transform t, string name)
        {
            if (name.IndexOf('/') >= 0)
            {
                return __ddexFindFullPathDescendant(t, name);
            }
            // The start node counts as a match for a plain name, which the subtree search below
            // would not check.
            if(t.name == name)
            {
                return t;
            }
            return __ddexFindSinglePathDescendant(t, name);       
        }

		public static GameObject ddexFindDescendantGO(this Transform t, string name)
		{
			var found = ddexFindDescendant (t, name);
			return found ? found.gameObject : null;
        }

		public static T ddexFindDescendant<T>(this Transform t, string name)
			where T : class
		{
			var found = ddexFindDescendant (t, name);
			// Returns the first component of type T on the found node, or null if either the node
			// or the component is missing.
			return found ? found.GetComponent<T>() : null as T;
		}

		public static Transform ddexFindDescendant(this UnityEngine.SceneManagement.Scene s, string name)
		{
			// Searches root objects in the order GetRootGameObjects returns them and stops at the
			// first hit.
			var roots = s.GetRootGameObjects ();
			for (var i = 0; i < roots.Length; ++i) {
				var t = roots [i].transform.ddexFindDescendant (name);
				if (t) {
					return t;
				}
			}
			return null;
		}

		public static GameObject ddexFindDescendantGO(this UnityEngine.SceneManagement.Scene s, string name)
		{
			var found = ddexFindDescendant (s, name);
			return found ? found.gameObject : null;
		}

		public static T ddexFindDescendant<T>(this UnityEngine.SceneManagement.Scene s, string name)
			where T : class
		{
			var found = ddexFindDescendant (s, name);
			return found ? found.GetComponent<T>() : null as T;
		}
    }

}
