/*
 * Moves a bullet along its local up axis each frame, optionally steers it toward a locked fish,
 * bounces it off the screen edges, and reports fish hits to the game manager. A locked bullet
 * reacts only to its target. An unlocked one hits up to the configured number of fish, then is
 * removed through the bullet manager. Init must run first, because it caches the transform that
 * movement uses.
 */
using UnityEngine;

namespace Jalnetix.BLGame
{
    public class BLBullet : MonoBehaviour
    {

        private Transform mTrans;

        private short mId;
        //自身的碰撞次数
        private int mCollisionCount;

        private BLFish mLockFish;

        public string netName = string.Empty;

        public void Init(short id,BLFish lockFish)
        {
            mId = id;
            mCollisionCount = 0;
            mLockFish = lockFish;
            mTrans = transform;

            if (mLockFish != null)
            {
                 StartCoroutine("AdjustAngle");
            }
        }

        void LateUpdate()
        {
            mTrans.Translate(0, BLGameManager.config.bulletSpeed * Time.deltaTime, 0, Space.Self);
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.CompareTag("fish"))
            {
                BLFish fish = BLGameManager.fishManager.GetBLFish(other.transform);
                // Every fish except the target is ignored, and the method returns before the hit
                // animation plays.
                if (mLockFish)
                {
                    if (other.transform == mLockFish.transform)
                    {
                        BLGameManager.instance.SendHitFish(mId, fish);
                        BLGameManager.bulletManager.RemoveBullet(mId);
                    }
                    else
                    {
                       return;
                    }
                }
                else
                {
                    // With bulletColCount 3, the first three fish touched each get a hit report.
                    // The third also removes the bullet and resets the count so a reused bullet
                    // starts from zero.
                    if (mCollisionCount < BLGameManager.config.bulletColCount)
                    {
                        mCollisionCount++;

                        BLGameManager.instance.SendHitFish(mId, fish);
                    }

                    if (mCollisionCount >= BLGameManager.config.bulletColCount)
                    {
                        BLGameManager.bulletManager.RemoveBullet(mId);
                        mCollisionCount = 0;
                    }
                }

                fish.Atked();
            }
        }

        System.Collections.IEnumerator AdjustAngle()
        {
            Vector3 rot = Vector3.zero;
            while (mLockFish.gameObject.activeSelf && !mLockFish.isDie)
            {
                rot = mTrans.eulerAngles;
                rot.z = GetAngle();
                mTrans.eulerAngles = rot;
                yield return new WaitForSeconds(0.05f);
            }
            mLockFish = null;
        }

        float GetAngle()
        {
            // Vector3.Angle is unsigned, so a target to the right gets a negative z rotation:
            // direction (1,0,0) gives 90, returned as -90.
            Vector3 dir = (mLockFish.transform.position - mTrans.position).normalized ;
            float ang = Vector3.Angle(dir,Vector3.up);
            if (dir.x > 0)
            {
                ang = - ang;
            }
            return ang;
        }

        private void OnBecameInvisible()
        {
            // Despawned, inactive bullets are skipped.
            if (gameObject.activeSelf && BLGameManager.config.sceneCamera != null)
            {
                Vector3 screenPos = BLGameManager.config.sceneCamera.WorldToScreenPoint(mTrans.position);
                Vector3 rot = mTrans.eulerAngles;
                // 左右边界
                if (screenPos.x < 0 || screenPos.x > Screen.width)
                {
                    // Adding 180 to y mirrors the horizontal part of the travel direction and
                    // adding 180 to x mirrors the vertical part, which bounces the bullet back
                    // into view.
                    rot.y += 180;
                }
                //上下边界的
                if (screenPos.y < 0 || screenPos.y > Screen.height)
                {
                    rot.x += 180;
                }

                mTrans.eulerAngles = rot;
            }
        }

    }
}
