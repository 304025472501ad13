/*
 * Wraps a PathologicalGames SpawnPool in a named component that scripts can find and fill with
 * prefabs. getInstance builds a new GameObject with both components and records it in a static
 * name registry. getPoolManager looks it up, and OnDestroy removes it. Init loads prefabs from
 * asset bundles or direct references in a coroutine, registers one PrefabPool per prefab and
 * initializes the pool. Only after that does it call the optional Lua callback, so Spawn should
 * wait for that callback.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;
using System.Collections;
using LuaInterface;
using LuaFramework;

namespace Jalnetix
{
    public class PoolManager : MonoBehaviour
    {
        public SpawnPool spawnPool;
        public string poolName;

        private static Dictionary<string, PoolManager> registry = new Dictionary<string, PoolManager>();

        /// <summary>
        /// Always creates a new object rather than returning an existing one. When the named parent
        /// exists, the pool takes its layer, sits under it at unit local scale and sets
        /// matchPoolScale.
        /// </summary>
        public static PoolManager getInstance(string name, string parent = null)
        {
            GameObject go = new GameObject("PoolManager");
            PoolManager manager = go.AddComponent<PoolManager>();
            manager.spawnPool = go.AddComponent<SpawnPool>();
            manager.poolName = name;
            if (!string.IsNullOrEmpty(parent))
            {
                GameObject go_parent = GameObject.Find(parent);
                if (go_parent)
                {
                    go.layer = go_parent.layer;
                    go.transform.parent = go_parent.transform;
                    go.transform.localScale = Vector3.one;
                    manager.spawnPool.matchPoolScale = true;
                }
            }

            // A repeated name replaces the registry entry. The earlier instance is not destroyed,
            // and its OnDestroy leaves the newer entry in place.
            if (registry.ContainsKey(name))
            {
                registry[name] = manager;
            }
            else
            {
                registry.Add(name, manager);
            }
            return manager;
        }
        public static PoolManager getPoolManager(string name)
        {
            if (registry.ContainsKey(name))
            {
                return registry[name];
            }
            return null;
        }
        public PoolResConfig CreateConfig()
        {
            return new PoolResConfig();
        }

        public void Init(PoolResConfig[] configs, LuaFunction func)
        {
            StartCoroutine(LoadBundleAssets(configs, func));
        }

        public void Init(PoolResConfig[] configs)
        {
            StartCoroutine(LoadBundleAssets(configs, null));
        }

        private IEnumerator LoadBundleAssets(PoolResConfig[] configs, LuaFunction func)
        {
            for (int i = 0; i < configs.Length; i++)
            {

                PoolResConfig config = configs[i];

                GameObject[] assets = null;
                if (!string.IsNullOrEmpty(config.bundleName))
                {
                    AssetBundle bundle = LuaHelper.GetResManager().LoadBundle(config.bundleName);
                    // Waits one frame after each bundle load before reading its assets, so Init
                    // returns before loading has finished.
                    yield return 0;
                    assets = bundle.LoadAllAssets<GameObject>();
                }
                else
                {
                    assets = new GameObject[1] { config.prefab };
                }

                for (int j = 0; j < assets.Length; j++)
                {
                    // Every GameObject in a bundle gets its own PrefabPool with the same settings.
                    // preloadFrames applies only when preloadTime is set, and the cull limits
                    // apply only when cullDespawned is set.
                    PrefabPool pool = new PrefabPool(assets[j].transform);
                    pool.preloadAmount = config.count;
                    pool.preloadTime = config.preloadTime;
                    if (config.preloadTime)
                    {
                        pool.preloadFrames = config.preloadFrames;
                    }
                    pool.limitInstances = config.limitInstances;
                    pool.cullDespawned = config.cullDespawned;
                    if (config.cullDespawned)
                    {
                        pool.cullAbove = config.cullAbove;
                        pool.cullDelay = config.cullDelay;
                        pool.cullMaxPerPass = config.cullMaxPerPass;
                    }
                    spawnPool._perPrefabPoolOptions.Add(pool);
                }
            }
            // The pool is initialized once, after all configs are registered, and the callback
            // runs after that.
            spawnPool.Init(poolName);
            if (func != null)
            {
                func.Call();
            }

        }

        public Transform Spawn(string name)
        {
            return spawnPool.Spawn(name);
        }

        public ParticleSystem Spawn(string name, Vector3 pos)
        {
            return spawnPool.Spawn(name, pos);
        }

        public void DeSpawn(Transform trans)
        {
            // Inactive instances are skipped, so despawning one that is already inactive does
            // nothing.
            if (!trans.gameObject.activeSelf)
                return;
            spawnPool.Despawn(trans);
        }

        private void OnDestroy()
        {
            // A newer instance registered under the same name keeps its entry.
            if (registry.ContainsKey(poolName) && registry[poolName] == this)
            {
                registry.Remove(poolName);
            }
        }
    }

    /// <summary>
    /// Per-entry options for Init. A non-empty bundleName takes precedence over prefab, and count
    /// becomes each PrefabPool's preloadAmount.
    /// </summary>
    public class PoolResConfig
    {
        public string bundleName;
        public GameObject prefab;
        public int count;
        public bool preloadTime;
        public int preloadFrames;
        public bool limitInstances;
        public bool cullDespawned;
        public int cullAbove;
        public int cullDelay;
        public int cullMaxPerPass;
    }
}
