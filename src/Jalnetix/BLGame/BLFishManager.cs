/*
 * Spawns fish from server path messages, converts each path from reference-resolution pixels to
 * world space, drives the fish along it with a DOTween path, and tracks live fish by id. It
 * answers area queries for special fish (bomb, lightning, chain) with id lists sent to the server.
 * It cycles lock targets among on-screen lockable fish and pauses or resumes movement for all fish
 * or only on-screen fish. Fish leave the tracking table through RemoveFish, which is called when a
 * path ends or a death animation finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;

namespace Jalnetix.BLGame
{
    public class BLFishManager : MonoBehaviour
    {
        /// <summary>
        /// Live fish by id, and every query and pause loop walks this table.
        /// </summary>
        Dictionary<int, BLFish> mList = new Dictionary<int, BLFish>();
        /// <summary>
        /// Lock candidates built by GetLockFish, with mLockIndex holding the position of the
        /// current target.
        /// </summary>
        List<BLFish> mLockList = new List<BLFish>();
        int mLockIndex;

        public int hp;
        private Dictionary<Transform, BLFish> mPool = new Dictionary<Transform, BLFish>();

        public void AddFish(MSG_BL_R_FishTrace pro)
        {
            // One coroutine runs per message, so the fish of a large batch appear over successive
            // frames.
            StartCoroutine("OnAddFish", pro);
        }

        IEnumerator OnAddFish(MSG_BL_R_FishTrace pro)
        {
            MathfAide.Trace path_trace = null;
            float times = 0f,speed = 0f;
            Transform fishTrans = null;
            BLFish fish = null;
            
            for (int i = 0; i < pro.list.Count; i++)
            {
                FishTrace trace = pro.list[i];

                // Speed is looked up by kind index, so fishSpeed must have an entry for every kind
                // the server sends.
                speed = BLGameManager.config.fishSpeed[trace.fishKind];
                if (trace.traceType == TraceType.Linear)
                {
                    path_trace = MathfAide.BuildLinear(trace.points, trace.count, speed);
                }
                else
                {
                    path_trace = MathfAide.BuildBezierEx(trace.points, trace.count, speed);
                }
                times = path_trace.count * BLGameManager.config.fishMoveInterval;
                //tweener中坐标的时间是基于path数组长度的 可能逻辑代码的count与path数组的长度是不一样的
                path_trace.path = ConvertPoints(path_trace.path);

                // Prefab names are one-based: kind 0 spawns fish1.
                fishTrans = BLGameManager.prefabPool.Spawn(string.Format("fish{0}", trace.fishKind + 1));
                fishTrans.position = path_trace.path[0];
                fish = GetBLFish(fishTrans);
                fish.Init((short)trace.fishID, trace.fishKind);

                // An id that is already present is overwritten by the new fish.
                if (mList.ContainsKey(trace.fishID))
                {
                    mList[trace.fishID] = fish;
                }
                else
                {
                    mList.Add(trace.fishID, fish);
                }

                // A CatmullRom path with linear ease, a look-ahead of 0.01 and Vector3.left given
                // as the forward axis. Reaching the end calls Complete, which removes the fish.
                fish.tweener = fishTrans.DOPath(path_trace.path, times, PathType.CatmullRom).SetLookAt(0.01f,Vector3.left).SetEase(Ease.Linear).OnComplete(fish.Complete);
                yield return null;
            }

        }

        /// <summary>
        /// Unknown ids do nothing. Otherwise the fish returns to the pool and leaves the table.
        /// </summary>
        public void RemoveFish(int id)
        {
            if (mList.ContainsKey(id))
            {
                // A caught fish's path is only paused; it is killed here so it ends with the fish.
                mList[id].tweener.Kill();
                BLGameManager.prefabPool.DeSpawn(mList[id].transform);
                mList.Remove(id);
            }
        }

        public BLFish CatchFish(int id)
        {
            BLFish fish = GetFish(id);
            if (fish != null)
            {
                fish.Caught();
            }
            return fish;
        }

        /// <summary>
        /// 捕获范围内的鱼 炸弹 闪电的时候是设置的id
        /// </summary>
        /// <param name="bulletid"></param>
        /// <param name="fish"></param>
        public bool CatchRangeFish(short bulletid,BLFish fish)
        {
            if (fish == null) return false;
            // 应该是拿到鱼的id数组
            short[] ids = null;
            // Kind 22 takes the box around the fish, kind 23 takes every other on-screen fish, and
            // kinds 30–39 take every fish whose kind is 30 lower (kind 33 takes kind 3). Any other
            // kind returns false and sends nothing.
            if (fish.kind == 22)//炸弹
            {
                ids = GetRectFish(fish);           
            }
            else if (fish.kind == 23)//闪电 就捕获全屏的鱼
            {
                ids = GetScreenFish(fish);
            }
            else if (fish.kind >= 30 && fish.kind < 40)//导弹 轰炸机 对应的链反应的鱼
            {
                ids = GetSameKindFish(fish);
            }
            else
            {
                return false;
            }
      
            // Reports the trigger fish, the bullet and the affected ids to the server, and ids may
            // be empty.
            BLGameManager.instance.SendKillSomeFish(fish.id,bulletid,ids);

            return true;
        }

        public void PauseMoveAll()
        {
            foreach (var fish in mList.Values)
            {
                fish.PauseMove();
            }
        }

        public void PauseMoveAll(float duration)
        {
            foreach (var fish in mList.Values)
            {
                fish.PauseMove(duration);
            }
        }

        /// <summary>
        /// Resumes every fish at once, and a resume already scheduled by PauseMove still runs
        /// later.
        /// </summary>
        public void MoveAgain()
        {
            foreach (var fish in mList.Values)
            {
                fish.BeginMove();
            }
        }

        public void PauseMoveInScreen()
        {
            foreach (var fish  in mList.Values)
            {
                if (fish.InScreen())
                {
                    fish.PauseMove();
                }
            }
        }
        public void PauseMoveInScreen(float duration)
        {
            foreach (var fish in mList.Values)
            {
                if (fish.InScreen())
                {
                    fish.PauseMove(duration);
                }
            }
        }

        #region 某种规则地获取地点

        public short[] GetRectFish(int id)
        {
            BLFish fish = GetFish(id);
            if (fish == null) return null;
            return GetRectFish(fish);
        }

        public short[] GetRectFish(BLFish fish)
        {
            //id不能与自身的重复
            List<short> list = new List<short>();
            foreach (var fitem in mList.Values)
            {
                if (fitem == fish) continue;
                // Box test with inclusive half-extents in world units: with bombRangeWidth 2 and
                // the bomb at x 5, fish from x 3 to 7 qualify, and y works the same way.
                if (Mathf.Abs(fitem.transform.position.x - fish.transform.position.x) <= BLGameManager.config.bombRangeWidth)
                {
                    if (Mathf.Abs(fitem.transform.position.y - fish.transform.position.y) <= BLGameManager.config.bombRangeHeight)
                    {
                        list.Add(fitem.id);
                    }
                }
            }
          
           return list.ToArray();
        }

        public short[] GetScreenFishAll()
        {
            List<short> list = new List<short>();
             foreach (var fitem in mList.Values)
            {
                if (fitem.InScreen())
                {
                    list.Add(fitem.id);
                }
            }
             return list.ToArray();
        }

        public short[] GetScreenFish(BLFish fish)
        {
            List<short> list = new List<short>();
            foreach (var fitem in mList.Values)
            {
                if (fitem.InScreen() && fitem != fish)
                {
                    list.Add(fitem.id);
                }
            }
           return list.ToArray();
        }

        //获取 与id相同鱼种的鱼 
       public short[] GetSameKindFish( int id)
       {
           BLFish fish = GetFish(id);
           if (fish == null) return null;
           return GetSameKindFish(fish);
       }

       public short[] GetSameKindFish(BLFish fish)
       {
            List<short> list = new List<short>();
            foreach(var fitem in mList.Values )
            {
                // The trigger fish's own kind is 30 or more, so it never matches itself.
                if(fitem.kind == (fish.kind - 30)){
                    list.Add(fitem.id);
                }
            }
           return list.ToArray();
       } 

        #endregion

        #region 锁定

        public BLFish GetLockFish()
        {
            mLockList.Clear();
            foreach (var item in mList.Values)
            {
                if (item.InScreen() && item.kind >= BLGameManager.config.canLockFishKind)
                {
                    mLockList.Add(item);
                }
            }
            mLockIndex = 0;
            if (mLockList.Count > 0)
            {
                return mLockList[0];
            }
            return null;
        }

        public BLFish SwitchLockFish(BLFish now)
        {
            // The index wraps to 0 once it is past the end, and otherwise moves to the next
            // candidate.
            if (mLockIndex >= mLockList.Count)
            {
                mLockIndex = 0;
            }
            else
            {
                mLockIndex++;
            }

            while (mLockIndex < mLockList.Count)
            {
                // Entries that have left the screen or equal the current target are dropped, and
                // RemoveAt shifts the next one into the same index. For example, candidates A, B,
                // C at index 0 with A locked move to B and return it if B is still on screen.
                if (mLockList[mLockIndex].InScreen() && mLockList[mLockIndex] != now)
                {
                    return mLockList[mLockIndex];
                }
                mLockList.RemoveAt(mLockIndex);
            }
            // Running out rebuilds the list and returns its first entry, which may be the current
            // target again.
            return GetLockFish();
        }
        #endregion

        public BLFish GetFish(int id)
        {
            if (mList.ContainsKey(id))
            {
                return mList[id];
            }
            return null;
        }

        private Vector3[] ConvertPoints(Vector3[] path)
        {
            Vector3 point = Vector3.zero;
            for (int i = 0; i < path.Length; i++)
            {
                point = path[i];
                // With data at 1366×768 on a 1920×1080 screen, (683, 192) becomes x 960 and y (768
                // − 192) × 1.40625 = 810. The flip is needed because data y grows downward while
                // screen y grows upward.
                point.x *= Screen.width / BLGameManager.config.dataScrennWidth;
                point.y = (BLGameManager.config.dataScreenHeight - point.y) * (Screen.height / BLGameManager.config.dataScreenHeight);
                point = BLGameManager.config.sceneCamera.ScreenToWorldPoint(point);
                point.z = 0f; 
                path[i] = point;
            }
            return path;
        }

        public BLFish GetBLFish(Transform trans)
        {
            if (mPool.ContainsKey(trans))
            {
                return mPool[trans];
            }

            BLFish fish = trans.GetComponent<BLFish>();
            mPool.Add(trans, fish);
            return fish;
        }

    }
}
