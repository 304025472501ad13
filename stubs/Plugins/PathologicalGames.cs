// Stand-in for the PathologicalGames pooling plug-in (SpawnPool, PrefabPool): spawning by prefab name reuses despawned instances.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// How one prefab is pooled: preloadAmount instances made up front (over preloadFrames frames when
    /// preloadTime is set), no more than preloadAmount alive with limitInstances, and with cullDespawned
    /// despawned instances beyond cullAbove destroyed, at most cullMaxPerPass every cullDelay seconds.
    /// </summary>
    public class PrefabPool
    {
        public int preloadAmount;
        public bool preloadTime;
        public int preloadFrames;
        public bool limitInstances;
        public bool cullDespawned;
        public int cullAbove;
        public int cullDelay;
        public int cullMaxPerPass;

        internal readonly Transform prefab;
        internal SpawnPool pool;
        internal bool culling;
        internal readonly List<Transform> spawned = new List<Transform>(), despawned = new List<Transform>();

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        internal int Count { get { return spawned.Count + despawned.Count; } }

        // A new despawned (inactive) instance under the pool; it keeps the prefab's local scale under a
        // pool that matches its scale, else its world scale.
        internal void Make()
        {
            bool active = prefab.gameObject.activeSelf;
            prefab.gameObject.SetActive(false);
            Transform t = Object.Instantiate(prefab);
            prefab.gameObject.SetActive(active);
            t.SetParent(pool.transform, !pool.matchPoolScale);
            despawned.Add(t);
        }
    }

    /// <summary>A pool of instances of several prefabs, each reached by its prefab's name.</summary>
    public class SpawnPool : MonoBehaviour
    {
        public bool matchPoolScale;
        public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();

        private readonly Dictionary<string, PrefabPool> pools = new Dictionary<string, PrefabPool>();

        /// <summary>Names the pool's object and sets up (and preloads) every prefab pool not set up yet.</summary>
        public void Init(string poolName)
        {
            gameObject.name = poolName;
            foreach (PrefabPool p in _perPrefabPoolOptions)
            {
                if (p.pool != null) continue;
                p.pool = this;
                pools[p.prefab.name] = p;
                if (p.preloadTime) StartCoroutine(Preload(p));
                else while (p.Count < p.preloadAmount) p.Make();
            }
        }

        private IEnumerator Preload(PrefabPool p)
        {
            int perFrame = Mathf.CeilToInt(p.preloadAmount / (float)Mathf.Max(1, p.preloadFrames));
            while (p.Count < p.preloadAmount)
            {
                for (int i = 0; i < perFrame && p.Count < p.preloadAmount; i++) p.Make();
                yield return null;
            }
        }

        /// <summary>An active instance of the named prefab: a despawned one if there is one, else a new one
        /// (none past the limit of a limited pool).</summary>
        public Transform Spawn(string prefabName)
        {
            return Take(prefabName, null);
        }

        /// <summary>Spawns the named prefab at pos; gives its ParticleSystem.</summary>
        public ParticleSystem Spawn(string prefabName, Vector3 pos)
        {
            Transform t = Take(prefabName, pos);
            return t == null ? null : t.GetComponent<ParticleSystem>();
        }

        private Transform Take(string prefabName, Vector3? pos)
        {
            PrefabPool p;
            if (!pools.TryGetValue(prefabName, out p))
            {
                Debug.LogError("SpawnPool " + name + ": no prefab pool named " + prefabName);
                return null;
            }
            if (p.despawned.Count == 0)
            {
                if (p.limitInstances && p.Count >= p.preloadAmount) return null;
                p.Make();
            }
            Transform t = p.despawned[0];
            p.despawned.RemoveAt(0);
            p.spawned.Add(t);
            if (pos.HasValue) t.position = pos.Value;
            t.gameObject.SetActive(true);
            return t;
        }

        /// <summary>Deactivates a spawned instance and keeps it for the next Spawn of its prefab.</summary>
        public void Despawn(Transform instance)
        {
            foreach (PrefabPool p in pools.Values)
            {
                if (!p.spawned.Remove(instance)) continue;
                p.despawned.Add(instance);
                instance.gameObject.SetActive(false);
                if (p.cullDespawned && !p.culling) StartCoroutine(Cull(p));
                return;
            }
            Debug.LogWarning("SpawnPool " + name + ": " + instance.name + " was not spawned by this pool");
        }

        private IEnumerator Cull(PrefabPool p)
        {
            p.culling = true;
            while (p.Count > p.cullAbove && p.despawned.Count > 0)
            {
                yield return new WaitForSeconds(p.cullDelay);
                for (int i = 0; i < p.cullMaxPerPass && p.Count > p.cullAbove && p.despawned.Count > 0; i++)
                {
                    Destroy(p.despawned[0].gameObject);
                    p.despawned.RemoveAt(0);
                }
            }
            p.culling = false;
        }
    }
}
