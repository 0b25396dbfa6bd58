/*
 * Extension helpers for Transform: counting and collecting direct children; replacing one or two
 * axes of world or local position, local rotation or local scale; building a slash path from the
 * root; finding a node's sibling index; comparing child hierarchies by name; and bulk activation,
 * destruction and layer changes. Each setter reads the current vector, replaces components and
 * assigns the whole vector back, because Transform vector properties return copies that cannot be
 * changed in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
    public static class DDTransformExtension
    {
        /// <summary>
        /// Counts direct children whose own activeSelf flag is set, whatever the state of their
        /// parents.
        /// </summary>
        public static int ddexGetActiveChildCount(this Transform transform)
        {
            int cnt = 0;
            foreach(Transform t in transform)
            {
                if(t.gameObject.activeSelf) { cnt++; }
            }
            return cnt;
        }


        /// <summary>
        /// Looks only at direct children, takes at most one T per child via GetComponent and keeps
        /// child order; inactive children are skipped only when includeInactive is false.
        /// </summary>
        public static T[] ddexGetComponentsInFirstHierarchyChildren<T>(this Transform transform, bool includeInactive = true) where T : UnityEngine.Component
        {
            List<T> outList = new List<T>();
            foreach(Transform t in transform)
            {
                if(!includeInactive && !t.gameObject.activeSelf) { continue; }
                T comp = t.GetComponent<T>();
                if (comp != null) { outList.Add(comp); }
            }
            return outList.ToArray();
        }

        public static void ddexSetX(this Transform transform,float x)
        {
            Vector3 v = new Vector3(x, transform.position.y, transform.position.z);
            transform.position = v;
        }

        public static void ddexSetY(this Transform transform, float y)
        {
            Vector3 v = new Vector3(transform.position.x, y, transform.position.z);
            transform.position = v;
        }

        public static void ddexSetZ(this Transform transform, float z)
        {
            Vector3 v = new Vector3(transform.position.x, transform.position.y, z);
            transform.position = v;
        }

        /// <summary>
        /// Only x and y of the argument are used; the current world z is kept.
        /// </summary>
        public static void ddexSetXY(this Transform transform, Vector3 position)
        {
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }

        public static void ddexSetXZ(this Transform transform, Vector3 position)
        {
            // Only x and z of the argument are used; the current world y is kept.
            transform.position = new Vector3(position.x, transform.position.y, position.z);
        }

        public static void ddexSetLocalX(this Transform transform, float x)
        {
            Vector3 v = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
            transform.localPosition = v;
        }

        public static void ddexSetLocalY(this Transform transform, float y)
        {
            Vector3 v = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
            transform.localPosition = v;
        }

        public static void ddexSetLocalZ(this Transform transform, float z)
        {
            Vector3 v = new Vector3(transform.localPosition.x, transform.localPosition.y, z);
            transform.localPosition = v;
        }

        public static void ddexSetLocalXY(this Transform transform, Vector3 position)
        {
            // Only x and y of the argument are used; the current local z is kept.
            Vector3 v = new Vector3(position.x, position.y, transform.localPosition.z);
            transform.localPosition = v;
        }


        /// <summary>
        /// The untouched axes are read back from localEulerAngles, which Unity derives from the
        /// stored rotation, so they may not equal values set earlier; for example, 370 reads back
        /// as 10.
        /// </summary>
        public static void ddexSetLocalAngleX(this Transform transform, float x)
        {
            transform.localEulerAngles = new Vector3(x, transform.localEulerAngles.y, transform.localEulerAngles.z);
        }
        public static void ddexSetLocalAngleY(this Transform transform, float y)
        {
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, y, transform.localEulerAngles.z);
        }
        public static void ddexSetLocalAngleZ(this Transform transform, float z)
        {
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, z);
        }

        /// <summary>
        /// Walks up to the root prepending names. A leaf C under B under root A gives "A/B/C" with
        /// no leading slash, and a root returns its own name.
        /// </summary>
        public static string ddexGetPath(this Transform transform)
        {
            string path = transform.name;
            while (transform.parent != null)
            {
                transform = transform.parent;
                path = transform.name + "/" + path;
            }
            return path;
        }

        public static int ddexIndexInParent(this Transform transform)
        {
            // A root returns -1; otherwise the siblings are scanned linearly for this transform.
            if (transform.parent == null) { return -1; } // root
            for (int i = 0; i < transform.parent.childCount; ++i)
            {
                if (transform.parent.GetChild(i) == transform)
                {
                    return i;
                }
            }
            return -1;
        }


        /// <summary>
        /// Affects only direct children; deeper descendants keep their own activeSelf.
        /// </summary>
        public static void ddexSetActiveInChildren(this Transform transform, bool value)
        {
            for (int i = 0; i < transform.childCount; ++i)
            {
                transform.GetChild(i).gameObject.SetActive(value);
            }
        }
        public static void ddexSetLocalScaleX(this Transform transform, float x)
        {
            Vector3 v = new Vector3(x, transform.localScale.y, transform.localScale.z);
            transform.localScale = v;
        }
        public static void ddexSetLocalScaleY(this Transform transform, float y)
        {
            Vector3 v = new Vector3(transform.localScale.x, y, transform.localScale.z);
            transform.localScale = v;
        }
        public static void ddexSetLocalScaleZ(this Transform transform, float z)
        {
            Vector3 v = new Vector3(transform.localScale.x, transform.localScale.y, z);
            transform.localScale = v;
        }

        /// <summary>
        /// Compares only child counts and child names, recursively and in sibling order, ignoring
        /// the two starting names and all components. For example, A{B,C} equals X{B,C} but not
        /// A{C,B}.
        /// </summary>
        public static bool ddexEqualsInHierarchy(this Transform transform, Transform other)
        {
            if(transform.childCount != other.childCount) { return false; }
            for(int i = 0; i < transform.childCount; ++i)
            {
                if(transform.GetChild(i).name != other.GetChild(i).name) { return false; }
                if (!ddexEqualsInHierarchy(transform.GetChild(i), other.GetChild(i))){ return false; }
            }
            return true;
        }

        /// <summary>
        /// GameObject.Destroy is deferred until the end of the frame, so childCount and child
        /// indices stay stable while looping.
        /// </summary>
        public static void ddexDestroyChildren(this Transform transform)
        {
            for (int i = 0; i < transform.childCount; ++i)
            {
                GameObject.Destroy(transform.GetChild(i).gameObject);
            }
        }


		public static T ddexGetComponentInChildrenWithName<T>(this Transform transform, string name) where T : UnityEngine.Component
		{
		    // GetComponentsInChildren includes the transform's own object and by default skips
		    // inactive ones; Array.Find returns the first component whose object name equals name,
		    // or null.
		    T[] components = transform.GetComponentsInChildren<T>();
		    return Array.Find(components, (T item)=>{return item.name == name;});
		}

        /// <summary>
        /// Sets the layer on every descendant by recursing into each child; the transform's own
        /// layer is not changed.
        /// </summary>
        public static void ddexSetChildrenLayer(this Transform transform, Transform transforms, int layer)
        {
            foreach (Transform child in transform)
            {
                child.gameObject.layer = layer;
                ddexSetChildrenLayer(child, child, layer);
            }
        }


    }
}
