/*
 * Spawns bullets from the prefab pool, tracks them by id for hit reports and removal, and spawns a
 * net at a removed bullet's position. The BLBullet component of each pooled transform is looked up
 * once and cached.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Jalnetix.BLGame
{
    public class BLBulletManager : MonoBehaviour
    {
        private Dictionary<int, BLBullet> mBullets = new Dictionary<int, BLBullet>();
        private Dictionary<Transform, BLBullet> mPool = new Dictionary<Transform, BLBullet>();

        public void AddBullet(string name, short id, Vector3 pos, Vector3 rot,string netname)
        {
            AddBullet(name, id, pos, rot, netname,null);
        }
        public void AddBullet(string name, short id, Vector3 pos, Vector3 rot,string netname,BLFish lockfish)
        {
            Transform trans = BLGameManager.prefabPool.Spawn(name);
            BLBullet bullet = GetBLBullet(trans);

            trans.position = pos;
            trans.eulerAngles = rot;
            bullet.netName = netname;

            // Init runs after position and rotation are set, so steering starts from the spawn
            // pose.
            bullet.Init(id,lockfish);

            // An id that is already tracked is overwritten by the new bullet.
            if (mBullets.ContainsKey(id))
            {
                mBullets[id] = bullet;
            }
            else
            {
                mBullets.Add(id,bullet);
            }
        }

        /// <summary>
        /// Unknown ids do nothing, and passing false removes the bullet without a net.
        /// </summary>
        public void RemoveBullet(int id,bool spawnNet)
        {
            if (mBullets.ContainsKey(id))
            {
                BLGameManager.prefabPool.DeSpawn(mBullets[id].transform);
                if(spawnNet)BLGameManager.prefabPool.Spawn(mBullets[id].netName).position = mBullets[id].transform.position;
                mBullets.Remove(id);
            }
        }

        public void RemoveBullet(int id)
        {
            RemoveBullet(id,true);
        }

        public BLBullet GetBullet(int id)
        {
            return mBullets.ContainsKey(id) ? mBullets[id] : null;
        }

        /// <summary>
        /// Pooled transforms are reused, so the cache needs only one component lookup per
        /// transform.
        /// </summary>
        public BLBullet GetBLBullet(Transform trans)
        {
            if (mPool.ContainsKey(trans))
            {
                return mPool[trans];
            }

            BLBullet bullet = trans.GetComponent<BLBullet>();
            mPool.Add(trans, bullet);
            return bullet;
        }
    }
}
