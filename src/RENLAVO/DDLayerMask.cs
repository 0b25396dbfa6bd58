/*
 * Maps GameLayerMaskType values to Unity layer indices by matching enum names against the names of
 * layers 8 to 31. It also hands those layers out to additively loaded popup scenes.
 * SetPopupSceneLayer gives a scene the popup value after the highest one already assigned and
 * records it in m_SceneLayerMask. It then moves the scene's canvas hierarchy onto that layer and
 * points the canvas camera at it. A sceneUnloaded handler, registered once, drops the record when
 * the scene goes away, and the SetGameObjectLayerForCreateGameObject overloads let later objects
 * copy the layer of a scene, a mask value or a parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

namespace RENLAVO
{
    public class DDLayerMask
    {
        static UnityAction<Scene> mi;
        /// <summary>
        /// Cache of enum value to layer index filled by getDictionary; while it stays empty, every
        /// call rebuilds the mapping from the project's layer names.
        /// </summary>
        static Dictionary<GameLayerMaskType, int> __mDictionary = new Dictionary<GameLayerMaskType, int>();

        // 在Unity3D的每个场景中，都有个层遮罩的设置，共有32层(今後可能会更改!!!)。
        // 0-31层之中
        // 8层开始可由使用者自由设定。
        // 所以<GameLayerMaskType, int>的value设8～31有效范围!!](今後可能会更改!!!)。
        public static Dictionary<GameLayerMaskType, int> getDictionary()
        {
            if (__mDictionary.Count == 0)
            {
                var dic = new Dictionary<GameLayerMaskType, int>();

                // exist_all becomes true on any matched layer name, on fewer than 10 mapped
                // entries, or on any enum value without a layer; the result is cached only if it
                // stays false, otherwise the fresh dictionary is returned and the next call scans
                // again.
                var exist_all = false;
                // Only user layers 8 to 31 are matched; e.g. if layer 12 carries the name of an
                // enum member, that member maps to 12.
                for (int i = 8; i < 32; i++)
                {
                    string name = LayerMask.LayerToName(i);
                    if (name.Length > 0)
                    {
                        string[] list = Enum.GetNames(typeof(GameLayerMaskType));

                        for (int j = 0; j < list.Length; j++)
                        {
                            if (name == list[j])
                            {
                                dic.Add(DDEnum.EnumFromString<GameLayerMaskType>(list[j]), i);
                                exist_all = true;
                                break;
                            }
                        }
                    }
                }

                if (dic.Count < 10)
                {
                    exist_all = true;
                }

                Array arr = Enum.GetValues(typeof(GameLayerMaskType));
                for (int i = 0; i < arr.Length; i++)
                {
                    var emum = (GameLayerMaskType)arr.GetValue(i);
                    if (!dic.ContainsKey(emum))
                    {
                        exist_all = true;
                    }
                }

                if (exist_all == false)
                    __mDictionary = dic;

                return dic;
            }

            return __mDictionary;
        }

        /// <summary>
        /// True only when the name parses as a GameLayerMaskType and that value was found among the
        /// layer names; the parse check runs first so EnumFromString only sees known names.
        /// </summary>
        public static bool hasLayerMask(string maskName)
        {
            if (!DDEnum.HasEnumFromString<GameLayerMaskType>(maskName))
            {
                return false;
            }

            GameLayerMaskType mask = DDEnum.EnumFromString<GameLayerMaskType>(maskName);
            return getDictionary().ContainsKey(mask);
        }
        public static int getLayerMask(string maskName)
        {
            var mask = DDEnum.EnumFromString<GameLayerMaskType>(maskName);
            if (getDictionary().ContainsKey(mask))
            {
                return getDictionary()[mask];
            }

            // Unmapped names yield 0, the index of Unity's Default layer.
            return 0;
        }

        public static int getLayerMask(GameLayerMaskType layer)
        {
            // Unlike the string overload this uses the indexer, so a value with no matching layer
            // throws KeyNotFoundException.
            return getDictionary()[layer];
        }

        /// <summary>
        /// Popup value currently held by each loaded scene; SetPopupSceneLayer adds entries and the
        /// unload handler removes them.
        /// </summary>
        static Dictionary<Scene, GameLayerMaskType> m_SceneLayerMask = new Dictionary<Scene, GameLayerMaskType>();
        static bool sIsSceneUnloadedInited = false;
        /// <summary>
        /// Subscribes to sceneUnloaded at most once, guarded by sIsSceneUnloadedInited, so repeated
        /// SetPopupSceneLayer calls do not stack handlers; the handler frees the unloaded scene's
        /// value for reuse.
        /// </summary>
        static private void CreateSceneUnloadedCallback()
        {
            if (sIsSceneUnloadedInited)
            {
                return;
            }

            sIsSceneUnloadedInited = true;

            SceneManager.sceneUnloaded += (scene1) =>
            {
                RemovePopupSceneLayer(scene1);
            };
        }


        /// <summary>
        /// Only the first root object containing a Canvas is handled and later canvases are logged
        /// and skipped; a scene already in the map returns early without a new value.
        /// </summary>
        public static void SetPopupSceneLayer(Scene scene, bool aIsChangeZ = false)
        {
            CreateSceneUnloadedCallback();

            if (m_SceneLayerMask.ContainsKey(scene))
            {
                DDLog.Log("以及存在场景索引值", scene.GetRootGameObjects()[0]);
                return;
            }

            GameObject[] objs = scene.GetRootGameObjects();
            bool first_root_object = false;
            for (int i = 0; i < objs.Length; i++)
            {
                Canvas canvas = objs[i].GetComponentInChildren<Canvas>();

                if (canvas)
                {
                    if (first_root_object)
                    {
                        DDLog.Log("一个场景不可以存在两个画布，不知如何处理", canvas);
                        continue;
                    }

                    first_root_object = true;

                    Camera[] cameras = canvas.GetComponentsInChildren<Camera>();
                    if (cameras.Length == 0)
                    {
                        DDLog.Log("一个画布下面需要存在一个摄像机，不知如何处理");
                    }
                    else if (cameras.Length > 1)
                    {
                        DDLog.Log("一个画布下面不能存在多个摄像机，不知如何处理", cameras[1]);
                    }

                    // Starts from temp and takes the highest value held by any loaded scene; the >
                    // comparison and the +1 below use the enum's underlying integers. E.g. with
                    // scenes at POPUP1 and POPUP3, the new scene gets the value after POPUP3.
                    GameLayerMaskType maskType = GameLayerMaskType.temp;
                    foreach (var item in m_SceneLayerMask)
                    {
                        if (item.Key == scene)
                        {
                            DDLog.LogError("已经设置过Scene Layer Mask", canvas);
                        }

                        if (item.Value > maskType)
                        {
                            maskType = item.Value;
                        }
                    }

                    // POPUP9 is the last usable value, so once a scene holds it nothing is
                    // assigned and the loop stops.
                    if (maskType == GameLayerMaskType.POPUP9)
                    {
                        DDLog.LogError("用完9个POPUP值了", canvas, canvas.gameObject.scene.name);
                        break;
                    }

                    maskType = maskType + 1;

                    // Recorded before the layer change because the scene overload of
                    // SetGameObjectLayerForCreateGameObject reads this map.
                    m_SceneLayerMask.Add(scene, maskType);

                    SetGameObjectLayerForCreateGameObject(canvas.gameObject, scene);

                    if (aIsChangeZ)
                    {
                        // Moves each direct child of the canvas, except camera holders, back along
                        // local Z by 1000 per popup level: POPUP1 gives -1000, and a value two
                        // above POPUP1 gives -3000.
                        foreach (Transform item in canvas.gameObject.transform)
                        {
                            if (item.GetComponent<Camera>())
                                continue;

                            DDLog.Log(aIsChangeZ);
                            if (aIsChangeZ)
                            {
                                item.transform.ddexSetLocalZ((-1000 * ((int)maskType - (int)GameLayerMaskType.POPUP1 + 1)));
                            }
                        }
                    }

                    // With no camera found there is no cameras[0] to set up, so this canvas is
                    // done.
                    if (cameras.Length == 0) continue;
                    // The camera renders only this scene's layer, and its depth equals the layer
                    // index so higher layers draw later; e.g. layer 12 gives cullingMask 4096 and
                    // depth 12.
                    cameras[0].cullingMask = (1 << DDLayerMask.getLayerMask(maskType));
                    cameras[0].depth = DDLayerMask.getLayerMask(maskType);
                }
            }//循环找出有没有Camera和Canvas。意外情况报错
        }

        private static void RemovePopupSceneLayer(Scene scene)
        {
            // Dictionary.Remove just returns false for a scene that was never registered, so
            // unloading ordinary scenes changes nothing.
            m_SceneLayerMask.Remove(scene);
        }

        //由于动态创建的GameObject的Layer层无法直接设置。所以从他的父级或者自己的场景，官员去寻找需要复制那个Layer层

        //在Awake也就是父级设置之前调用的
        public static void SetGameObjectLayerForCreateGameObject(GameObject go, GameLayerMaskType mask)
        {
            // Assigns the layer depth-first to the object and every descendant, looking the layer
            // index up again for each object.
            go.layer = DDLayerMask.getLayerMask(mask);

            for (int i = 0; i < go.transform.childCount; i++)
            {
                SetGameObjectLayerForCreateGameObject(go.transform.GetChild(i).gameObject, mask);
            }
        }

        public static void SetGameObjectLayerForCreateGameObject(GameObject go, int layer)
        {
            // Same recursive walk as the enum overload, but with a raw layer index.
            go.layer = layer;

            for (int i = 0; i < go.transform.childCount; i++)
            {
                SetGameObjectLayerForCreateGameObject(go.transform.GetChild(i).gameObject, layer);
            }
        }

        public static void SetGameObjectLayerForCreateGameObject(GameObject go, Scene scene)
        {
            // Scenes not registered by SetPopupSceneLayer fall back to the popup value whose enum
            // name equals the scene name; if there is none, only a log call is made and the layer
            // stays unchanged.
            if (!m_SceneLayerMask.ContainsKey(scene))
            {
                if (DDEnum.HasEnumFromString<GameLayerMaskType>(scene.name))
                {
                    var maskType = DDEnum.EnumFromString<GameLayerMaskType>(scene.name);
                    SetGameObjectLayerForCreateGameObject(go, maskType);
                    return;
                }

                DDLog.Log("不存在的场景索引，是否漏了在Start中调用SetPopupSceneLayer()?", scene.GetRootGameObjects()[0]);
                return;
            }

            GameLayerMaskType mask = m_SceneLayerMask[scene];
            SetGameObjectLayerForCreateGameObject(go, mask);
        }

        public static void SetGameObjectLayerForCreateGameObject(GameObject go)
        {
            // Uses the scene the object belongs to at call time.
            SetGameObjectLayerForCreateGameObject(go, go.scene);
        }
    }


    public static class __DDLayerMaskGObExtension
    {
        public static void ddexSetLayer把父Layer赋给本对象及其子孙(this GameObject go)
        {
            // Requires a parent; the parent's layer is copied to go and all of its descendants.
            var layer = go.transform.parent.gameObject.layer;
            DDLayerMask.SetGameObjectLayerForCreateGameObject(go, layer);
        }
    }
}
