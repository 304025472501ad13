/*
 * Shows a counting number on a UI label that follows the "point" child of this object. Init spawns
 * the label from the UI pool, starts the number at the configured multiplier for kind, and raises
 * it by one every interval seconds through UpdateMul. Each frame, LateUpdate copies the point's
 * rotation to the label and places the label at the point's position converted to UI space.
 * OnDisable returns the label to the pool and stops the counting.
 */
using UnityEngine;

namespace Jalnetix.BLGame
{
    public class DisPlayMul : MonoBehaviour
    {

        /// <summary>
        /// Name of the UI pool prefab that is spawned as the label.
        /// </summary>
        public string mulLabelName = "LKMul";
        /// <summary>
        /// Seconds between increments, passed to InvokeRepeating.
        /// </summary>
        public int interval = 1;
        /// <summary>
        /// Index into config.fishMul that gives the starting value.
        /// </summary>
        public int kind = 20;

        private int mMul;
        private UILabel mLabel;
        private Transform mPoint;
        private Vector3 mPos = Vector3.zero;
        private bool isInit;

        public void Init()
        {
            isInit = true;
            mPoint = transform.Find("point");
            mLabel = BLGameManager.uiPool.Spawn(mulLabelName).GetComponent<UILabel>();
            mMul = BLGameManager.config.fishMul[kind];
            InvokeRepeating("UpdateMul", 0, interval);
        }

        void LateUpdate()
        {
            // Nothing to follow until Init has spawned the label.
            if (!isInit) return;
            // When the object's yaw is from 170 to 190 degrees inclusive, the label's x scale is
            // set to -1. For example, y=175 mirrors the label, while y=200 restores normal scale.
            if (Mathf.Abs(transform.eulerAngles.y) >= 170 && Mathf.Abs(transform.eulerAngles.y) <= 190)
            {
                mLabel.transform.localScale = new Vector3(-1, 1, 1);
            }
            else
            {
                mLabel.transform.localScale = Vector3.one;
            }
            mLabel.transform.eulerAngles = mPoint.eulerAngles;
            mPos = BLGameManager.config.WorldToUIPos(mPoint.position);
            // z is zeroed so the label sits at depth 0 whatever WorldToUIPos returns.
            mPos.z = 0;
            mLabel.transform.position = mPos;
        }

        private void UpdateMul()
        {
            // The value is shown before it is incremented, so the first call (at time 0) shows the
            // base multiplier itself. For example, fishMul[20]=100 shows 100, then 101 after one
            // interval.
            mLabel.text = mMul.ToString();
            mMul++;
        }

        void OnEnable()
        {
            // Init only runs once the pool and multipliers exist, so enabling early shows nothing
            // (and LateUpdate does nothing) until the next enable.
            if (BLGameManager.uiPool && BLGameManager.config.fishMul != null)
            {
                Init();
            }
        }

        void OnDisable()
        {
            // Only a label that Init actually spawned is returned to the pool.
            if (isInit)
            {
                BLGameManager.uiPool.DeSpawn(mLabel.transform);
            }
            CancelInvoke("UpdateMul");
        }
    }
}
