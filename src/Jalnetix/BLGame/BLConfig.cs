/*
 * Holds the fishing game's tuning values and camera helpers: fish speed and multiplier tables, the
 * bomb area in world units, bullet and pause settings, and screen limits that decide whether a
 * world point counts as on screen. Cameras are found lazily and cached. A destroyed or missing
 * camera is looked up again on the next access.
 */
using UnityEngine;
using LuaFramework;

namespace Jalnetix.BLGame
{
    public class BLConfig
    {
        //鱼的速度，与游戏程序id对应. a= id -1. fishSpeed[a].  速度单位为象素
        public int[] fishSpeed;
        // 鱼的倍数
        public int[] fishMul;

        //炸弹炸鱼的范围。
        public float bombRangeWidth;
        public float bombRangeHeight;

        public int maxCatchFishCount = 300;

        /// <summary>
        /// Reference resolution of the server path data, which the fish manager scales to the real
        /// screen.
        /// </summary>
        public float dataScrennWidth = 1366;
        public float dataScreenHeight = 768;

        /// <summary>
        /// Seconds per path point, so a 300-point path runs 300 × 0.033 = 9.9 seconds.
        /// </summary>
        public float fishMoveInterval = 0.033f;

        public float bulletSpeed = 15f;

        public int bulletColCount = 3;

        //炸弹，电鱼 减速时间
        public float fishPauseTimes = 10;

        /// <summary>
        /// Fish of this kind or higher can be locked onto.
        /// </summary>
        public int canLockFishKind = 15;

        public string prefabPoolName = "3DPool";
        public string uiPoolName = "UIPool";

        private Camera _sceneCamera;
        public Camera sceneCamera
        {
            get
            {
                if (_sceneCamera == null)
                {
                    _sceneCamera = Camera.main;
                }
                return _sceneCamera;
            }
        }

        private Camera _uiCamera;
        public Camera uiCamera
        {
            get
            {
                if (_uiCamera == null)
                {
                    GameObject camera = GameObject.FindWithTag("GuiCamera");
                    if (camera)
                    {
                        // Uses the child named Camera under the tagged object. If no object is
                        // tagged, an error is logged and null is returned.
                        _uiCamera = camera.transform.Find("Camera").GetComponent<Camera>();
                    }
                    else
                    {
                        Util.LogError("Dont Find Tag as GuiCamera Camera");
                    }
                }

                return _uiCamera;
            }
        }

        public void SetFishInfo(int[] speed, int[] mul)
        {
            fishSpeed = speed;
            fishMul = mul;
        }

        public void SetBombRect(float width, float height)
        {
            // Converts a pixel size into world units by measuring it from the screen origin with
            // the main camera.
            Vector3 pos1 = Camera.main.ScreenToWorldPoint(Vector3.zero);
            Vector3 pos2 = Camera.main.ScreenToWorldPoint(new Vector3(width, height, 0));
            bombRangeWidth = Mathf.Abs(pos2.x - pos1.x);
            bombRangeHeight = Mathf.Abs(pos2.y - pos1.y);
        }

        public void SetScreenLimit(float top,float bot,float left,float right)
        {
            screenlimit = new ScreenLimit(top,bot,left,right);
        }

        public ScreenLimit screenlimit;
        public bool InScreen(Vector3 point)
        {
            Vector3 spoint = sceneCamera.WorldToScreenPoint(point);
            // Bounds are strict and in screen pixels. Until SetScreenLimit runs, every limit is
            // zero, so no point passes.
            return spoint.x > screenlimit.left && spoint.x < screenlimit.right && spoint.y > screenlimit.bot && spoint.y < screenlimit.top; 
        }

        public void SetPoolName(string prefabsPool, string uiPool)
        {
            prefabPoolName = prefabsPool;
            uiPoolName = uiPool;
        }

        /// <summary>
        /// 世界坐标转UI
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public Vector3 WorldToUIPos(Vector3 pos)
        {
            // The screen position's z, the depth from the scene camera, is reused as the depth for
            // the UI camera.
            Vector3 screenPos = sceneCamera.WorldToScreenPoint(pos);
            return uiCamera.ScreenToWorldPoint(screenPos);
        }
    }

    public struct ScreenLimit
    {
        public float top;
        public float bot;
        public float left;
        public float right;

        public ScreenLimit(float top, float bot, float left, float right)
        {
            this.top = top;
            this.bot = bot;
            this.left = left;
            this.right = right;
        }
    }
}
