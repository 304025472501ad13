/*
 * Moves a bullet along its local Y axis each frame and reports the fish colliders it overlaps to a
 * Lua callback. Init sets the callback, speed, camera and pose, and Shoot starts the per-frame
 * coroutine. Clear drops the callback, so later overlaps are ignored while the bullet keeps
 * flying. OnBecameInvisible turns the bullet back when it leaves the screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

namespace Jalnetix.FishGame
{
    public class Bullet : MonoBehaviour
    {
        /// <summary>
        /// When true, the scan stops after the first fish it reports, so at most one fish is hit
        /// per frame.
        /// </summary>
        public bool isOnceCollision;

        LuaFunction func;
        Camera mCamera;
        public bool isColWell = true;

        Rigidbody2D m_body;
        Rigidbody2D mBody
        {
            get
            {
                if (m_body == null)
                {
                    m_body = transform.GetComponent<Rigidbody2D>();
                }
                return m_body;
            }
        }
        BoxCollider2D m_box;
        BoxCollider2D box
        {
            get
            {
                if (m_box == null)
                {
                    m_box = transform.GetComponent<BoxCollider2D>();
                }
                return m_box;
            }
        }

        /// <summary>
        /// Vector2.zero marks the cached size as not yet computed, so the local scale is read only
        /// once and later scale changes are not picked up.
        /// </summary>
        Vector2 m_boxSize = Vector2.zero;
        Vector2 boxSize
        {
            get
            {
                if (m_boxSize == Vector2.zero)
                {
                    m_boxSize = box.size;
                    m_boxSize.x *= transform.localScale.x;
                    m_boxSize.y *= transform.localScale.y;
                }
                return m_boxSize;
            }
        }
        Vector2 m_pos = Vector2.zero;
        Vector2 position
        {
            get
            {
                m_pos.x = transform.position.x;
                m_pos.y = transform.position.y;
                return m_pos;
            }
        }

        Vector2 m_boxAng1 = Vector2.zero;
        /// <summary>
        /// Top-left corner of an axis-aligned box centred on the bullet, with rotation ignored. For
        /// example, position (10,5) and size (4,2) give (8,6), and boxAng2 gives (12,4).
        /// </summary>
        Vector2 boxAng1
        {
            get
            {
                m_boxAng1.x = position.x - boxSize.x * 0.5f;
                m_boxAng1.y = position.y + boxSize.y * 0.5f;
                return m_boxAng1;
            }
        }
        Vector2 m_boxAng2 = Vector2.zero;
        Vector2 boxAng2
        {
            get
            {
                m_boxAng2.x = position.x + boxSize.x * 0.5f;
                m_boxAng2.y = position.y - boxSize.y * 0.5f;
                return m_boxAng2;
            }
        }

        float mSpeed = 525f;
        LayerMask mMask = 512;
        Collider2D[] mColliders;
        List<Transform> mLast = new List<Transform>();

        public void Init(Vector3 pos, Vector3 rot, LuaFunction func, Camera camera, float speed)
        {
            this.func = func;
            mSpeed = speed;
            mCamera = camera;
            transform.position = pos;
            transform.eulerAngles = rot;

            mLast.Clear();
        }

        public void Shoot()
        {
            StartCoroutine("UpdatePosition");
        }

        public void Clear()
        {
            func = null;
        }

        IEnumerator UpdatePosition()
        {
            while (gameObject.activeSelf)
            {
                // The distance per frame is speed times frame time, e.g. 525 × 0.02 s = 10.5 units
                // along local up.
                transform.Translate(0, mSpeed * Time.deltaTime, 0, Space.Self);

                mColliders = Physics2D.OverlapAreaAll(boxAng1, boxAng2, mMask);

                // The list is reset every frame, so it only stops the same fish transform from
                // being reported twice within one frame, not across frames.
                mLast.Clear();
                for (int i = 0; i < mColliders.Length; i++)
                {
                    if (mColliders[i] != box && !mLast.Contains(mColliders[i].transform) && func != null && mColliders[i].CompareTag("fish"))
                    {
                        mLast.Add(mColliders[i].transform);
                        func.Call(mColliders[i]);
                        if (isOnceCollision)
                        {
                            break;
                        }
                    }
                }

                yield return 0;
            }
        }

        /// <summary>
        /// Unity calls this when the renderer is no longer seen by any camera; isColWell and a set
        /// camera are both required for the turn.
        /// </summary>
        void OnBecameInvisible()
        {
            if (gameObject.activeSelf && mCamera != null && isColWell)
            {
                Vector3 p = mCamera.WorldToScreenPoint(transform.position);
                Vector3 rot = transform.eulerAngles;

                // Adding 180° to the Y angle reverses horizontal travel past the left or right
                // edge, and 180° on X reverses vertical travel past the top or bottom, sending the
                // bullet back toward the screen.
                if (p.x < 0 || p.x > Screen.width)
                {
                    rot.y += 180;
                }
                if (p.y < 0 || p.y > Screen.height)
                {
                    rot.x += 180;
                }

                transform.eulerAngles = rot;
            }
        }

    }
}
