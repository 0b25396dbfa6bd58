/*
 * Loads prefabs once by resource path and spawns them through SpawnPool instances: one per scene,
 * created on demand and forgotten when that scene unloads, plus one persistent pool for
 * scene-independent sounds and music. A scene sound requested twice in one frame reuses the source
 * already started. Particle effects restart on spawn and despawn after their computed length.
 * Static flags gate sound and music, and a single tracked source holds the current music.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using PathologicalGames;

namespace RENLAVO
{
    public class DDPool
    {

        /// <summary>
        /// Prefab cache keyed by resource path; a failed load is cached as null, so later lookups
        /// report the failure again without reloading.
        /// </summary>
        static Dictionary<string, GameObject> mDictGameObject = new Dictionary<string, GameObject>();

        /// <param name="resourceName">从Resources文件夹下读取,示例: gpool/tongbi</param>
        static UnityEngine.Object LoadResource(string resourceName)
        {
            // A null or destroyed cached entry fails Unity's object test; it is reported but still
            // returned.
            if (mDictGameObject.TryGetValue(resourceName, out GameObject ret))
            {
                if (!ret)
                {
                    DDMsg.msgBox("找不到路径为 " + resourceName + " 的prefab 1");
                }
                return ret;
            }
            var retobj = DDResourcesDD.Load(resourceName);
            if (!retobj)
            {
                DDMsg.msgBox("找不到路径为 " + resourceName + " 的prefab 2");
            }
            // The loaded asset must be a GameObject, otherwise this cast throws.
            mDictGameObject[resourceName] = (GameObject)retobj;
            return retobj;
        }

        // singleton for AudioSource
        static SpawnPool sGlobalSpawnPoolForAudio = null;
        /// <summary>
        /// Built lazily and kept across scene loads; Unity's object test treats a destroyed pool as
        /// missing, so another one would be built.
        /// </summary>
        static SpawnPool GetGlobalSpawnPool()
        {
            if (sGlobalSpawnPoolForAudio)
            {
                return sGlobalSpawnPoolForAudio;
            }

            var _go_pool = new GameObject();
            GameObject.DontDestroyOnLoad(_go_pool);
            _go_pool.name = "DDpool_" + "sdfadfasdfsdfasdfasdfasdfasdfxciuytre";
            sGlobalSpawnPoolForAudio = _go_pool.AddComponent<SpawnPool>();

            return sGlobalSpawnPoolForAudio;
        }


        /// <summary>
        /// Created on first lookup, which is when the unload handler is registered, once; unloading
        /// only drops the map entry, while the pool object goes away with its scene.
        /// </summary>
        static Dictionary<Scene, SpawnPool> sSceneToPool = null;
        static SpawnPool GetSpawnPool(Scene aScene)
        {
            if (sSceneToPool == null)
            {
                sSceneToPool = new Dictionary<Scene, SpawnPool>();

                SceneManager.sceneUnloaded += (Scene myscene) =>
                {
                    sSceneToPool.Remove(myscene);
                };
            }

            SpawnPool ret = null;
            if (sSceneToPool.TryGetValue(aScene, out ret))
            {
                return ret;
            }

            var _go_pool = new GameObject();

            // A new GameObject lands in the active scene, so it is moved into the requested scene
            // to share that scene's lifetime.
            if (_go_pool.scene != aScene)
            {
                SceneManager.MoveGameObjectToScene(_go_pool, aScene);
            }

            _go_pool.name = "DDpool_" + aScene.name;
            ret = _go_pool.AddComponent<SpawnPool>();
            sSceneToPool.Add(aScene, ret);

            return ret;
        }

        public static GameObject SpawnGO(Scene aScene, string aResourceName)
        {
            UnityEngine.Object retobj = LoadResource(aResourceName);
            return GetSpawnPool(aScene).Spawn((GameObject)retobj).gameObject;
        }

        public static AudioSource SpawnAS(Scene aScene, string aResourceName)
        {
            return _SpawnAS(aScene, aResourceName, false);
        }

        /// <summary>
        /// Frame the record below belongs to; the first sound request of a new frame clears the
        /// record.
        /// </summary>
        static int sSceneLastFrame = -1;
        /// <summary>
        /// Per scene and resource path, a flat list of (loop flag, source) pairs spawned during the
        /// current frame.
        /// </summary>
        static Dictionary<Scene, Dictionary<string, ArrayList>> sMySceneFrameAudioSources = new Dictionary<Scene, Dictionary<string, ArrayList>>();

        static AudioSource _SpawnAS(Scene aScene, string aResourceName, bool loop)
        {
            // With sound disabled nothing is spawned or recorded, and the caller gets null.
            if (!sAudioEnabled)
            {
                return null;
            }

            // record every scene's audio
            if (sSceneLastFrame != Time.frameCount)
            {
                sSceneLastFrame = Time.frameCount;
                sMySceneFrameAudioSources.Clear();
            }
            Dictionary<string, ArrayList> mySceneFrameAudioSources;
            if (!sMySceneFrameAudioSources.TryGetValue(aScene, out mySceneFrameAudioSources))
            {
                mySceneFrameAudioSources = new Dictionary<string, ArrayList>();
                sMySceneFrameAudioSources.Add(aScene, mySceneFrameAudioSources);
            }

            // check same AudioSource(aResourceName) frequency
            ArrayList retArrayList;
            // Only two pair slots are checked, one per loop value: e.g. a second non-looping
            // request for the same path in one frame returns the source in slot 1 instead of
            // playing it twice, while a looping request adds the second pair.
            if (mySceneFrameAudioSources.TryGetValue(aResourceName, out retArrayList))
            {
                if (retArrayList.Count >= 2)
                {
                    var audioSourceLoop = (bool)retArrayList[0];
                    if (audioSourceLoop == loop)
                    {
                        return (AudioSource)retArrayList[1];
                    }
                }
                if (retArrayList.Count >= 4)
                {
                    var audioSourceLoop = (bool)retArrayList[2];
                    if (audioSourceLoop == loop)
                    {
                        return (AudioSource)retArrayList[3];
                    }
                }
            }
            else
            {
                retArrayList = new ArrayList();
                mySceneFrameAudioSources.Add(aResourceName, retArrayList);
            }

            // play AudioSource(aResourceName)
            var prefab = (GameObject)LoadResource(aResourceName);
            var aAudioSource = prefab.GetComponent<AudioSource>();
            // The prefab root must carry an AudioSource, which is spawned from the scene pool with
            // the loop flag and has its scale forced to one.
            var ret = GetSpawnPool(aScene).Spawn(aAudioSource, loop);
            ret.transform.localScale = Vector3.one;

            // push into inner recordlist
            retArrayList.Add(loop);
            retArrayList.Add(ret);

            return ret;
        }

        public static AudioSource SpawnAS(string aResourceName)
        {
            return _SpawnAS(aResourceName, false);
        }

        /// <summary>
        /// Scene-independent variant: it uses the persistent pool and has no per-frame
        /// de-duplication, so each call spawns a new source.
        /// </summary>
        static AudioSource _SpawnAS(string aResourceName, bool loop)
        {
            if (!sAudioEnabled)
            {
                return null;
            }

            var aGameObject = (GameObject)LoadResource(aResourceName);
            var aAudioSource = aGameObject.GetComponent<AudioSource>();
            var ret = GetGlobalSpawnPool().Spawn(aAudioSource, loop);
            ret.transform.localScale = Vector3.one;
            return ret;
        }

        /// <summary>
        /// The one music source being tracked; null after StopMusic or when sound was disabled at
        /// spawn time.
        /// </summary>
        public static AudioSource sGlobalMusic = null;
        public static string sGlobalMusicResourceName = null;
        /// <summary>
        /// With restart true (the default), any call stops the current music and starts again; with
        /// restart false and the same path, it only respawns when the tracked source is gone or
        /// inactive, e.g. after a despawn.
        /// </summary>
        public static void PlayMusic(string aResourceName, bool loop = false, bool restart = true)
        {
            if (!sMusicEnabled)
            {
                return;
            }
            // not the same, start 
            if (sGlobalMusicResourceName != aResourceName || restart)
            {
                StopMusic();
                // _SpawnAS returns null while sound is disabled, so music also stays silent then,
                // yet its path is still recorded below.
                sGlobalMusic = _SpawnAS(aResourceName, loop);
            }
            // same, continue
            else if (!sGlobalMusic || !sGlobalMusic.gameObject.activeInHierarchy)
            {
                sGlobalMusic = _SpawnAS(aResourceName, loop);
            }
            sGlobalMusicResourceName = aResourceName;
        }

        public static void StopMusic()
        {
            if (sGlobalMusic)
            {
                // An inactive object is treated as already despawned, so only an active one is
                // handed back to the persistent pool.
                if (sGlobalMusic.gameObject.activeSelf)
                {
                    GetGlobalSpawnPool().Despawn(sGlobalMusic.transform);
                }
                sGlobalMusic = null;
            }
        }

        static bool sAudioEnabled = true;
        public static void SetAudioEnabled(bool aAudioEnabled)
        {
            sAudioEnabled = aAudioEnabled;
        }

        public static bool GetAudioEnabled()
        {
            return sAudioEnabled;
        }

        static bool sMusicEnabled = true;
        public static void SetMusicEnabled(bool aMusicEnabled)
        {
            sMusicEnabled = aMusicEnabled;
            // Disabling stops the current music; enabling again does not restart it, which needs a
            // later PlayMusic call.
            if (!sMusicEnabled) StopMusic();
        }

        public static bool GetMusicEnabled()
        {
            return sMusicEnabled;
        }

        public static ParticleSystem SpawnPS(Scene aScene, string aResourceName)
        {
            var prefab = (GameObject)LoadResource(aResourceName);
            GameObject ret = GetSpawnPool(aScene).Spawn(prefab).gameObject;
            ret.transform.localScale = Vector3.one;
            var particleSystemes = ret.GetComponentsInChildren<ParticleSystem>();
            // Each system is stopped and rewound before playing, so a reused pooled instance
            // starts from its beginning.
            foreach (var p in particleSystemes)
            {
                p.Stop();
                p.time = 0f;
                p.Play();
            }

            var firstPs = ret.GetComponent<ParticleSystem>();
            float particleSystemTime = GetParticleSystemLength(firstPs);

            // The root must carry a ParticleSystem; the despawn is scheduled through DelayCall
            // after the computed length, returning the effect to its scene's pool. A looping
            // effect (length -1) stays until its caller despawns it.
            if (particleSystemTime < 0) return firstPs;
            firstPs.DelayCall(particleSystemTime, () =>
            {
                Despawn(firstPs.gameObject);
            });

            return firstPs;
        }

        public static void Despawn(Component t)
        {
            Despawn(t.gameObject);
        }

        public static void Despawn(GameObject go)
        {
            // The pool is chosen from the object's current scene, and one is created if that scene
            // has none; the object is then re-parented under the pool's transform.
            var pool = GetSpawnPool(go.scene);
            pool.Despawn(go.transform, pool.transform);
        }

        /// <summary>
        /// The particle system length.
        /// </summary>
        /// <returns>The length in seconds, or -1 if the system loop (and so it a looping sys) or 0 if there is non</returns>
        /// <param name="particleSystem">Particle system.</param>
        public static float GetParticleSystemLength(ParticleSystem particleSystem)
        {
            var particles = particleSystem.GetComponentsInChildren<ParticleSystem>();
            var maxDur = 0f;
            foreach (var part in particles)
            {
                if (part.emission.enabled)
                {
                    // Any enabled looping system makes the whole effect endless, so -1 is returned
                    // at once.
                    if (part.loop) return -1;
                    
                    var partdur = 0f;
                    // Example: delay 0.5, lifetime 2 and duration 1 give 3.5 seconds; the longest
                    // such total among enabled systems is returned, or 0 if none has emission
                    // enabled.
                    partdur = part.startDelay + part.startLifetime;
                    partdur += part.duration;

                    if (partdur > maxDur) maxDur = partdur;
                }
            }
            return maxDur;
        }


    }
}
