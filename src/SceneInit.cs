/*
 * Startup coroutine. It first initialises the push plugin and install data and limits rotation to
 * landscape, then waits for an optional intro animation. Next it builds the persistent UI root and
 * its load panel, once, and ensures a persistent GameManager object carrying Main. Finally it
 * checks the Hall resources and opens the Hall scene.
 */
using UnityEngine;
using System.Collections;
using LuaFramework;
using Jalnetix;
using System.Collections.Generic;

public class SceneInit : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        JPush.JPushBinding.Init("PluginManager");
        PluginManager.Instance.GetInstallData();
        yield return new WaitForEndOfFrame();
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        // A subclass can override PlayAnimation to return a number of seconds to wait here; the
        // base returns 0, which skips the wait.
        float times = PlayAnimation();
        if (times > 0)
        {
            yield return new WaitForSeconds(times);
        }

        GameObject uiroot = GameObject.Find("DontDestoryUI");
        // The root and load panel are built only when no DontDestoryUI object exists yet, so
        // running this again does not duplicate them.
        if (!uiroot)
        {
            uiroot = Instantiate(Resources.Load("DontDestoryUI")) as GameObject;
            uiroot.name = "DontDestoryUI";
            uiroot.transform.localPosition = Vector3.zero;
            uiroot.transform.localScale = Vector3.one;
            DontDestroyOnLoad(uiroot);

            string tmpRes = "Hall/loadpanel.unity3d";
            bool isExists = System.IO.File.Exists(Util.DataPath + tmpRes);
            string loadUrl = isExists ? "file:///" + Util.DataPath + tmpRes : Util.AppContentPath() + tmpRes;

            if (!isExists && Application.platform != RuntimePlatform.Android)
            {
                loadUrl = "file:///" + loadUrl;
            }
            WWW www = new WWW(loadUrl);
            yield return www;
            if (www.error != null)
            {
                Debug.LogError(string.Format("Downlaoad loadpabel is failed!  Error: {0}   path:{1}", www.error,loadUrl));
                www.Dispose();
                // Failure ends the coroutine, so GameManager is not created and Hall is never
                // opened.
                yield break;
            }

            GameObject obj = www.assetBundle.LoadAsset("LoadPanel", typeof(GameObject)) as GameObject;
            GameObject loadpanel = UnityEngine.Object.Instantiate(obj);
            loadpanel.transform.parent = uiroot.transform;
            loadpanel.transform.localScale = Vector3.one;
            loadpanel.transform.localPosition = Vector3.zero;
            loadpanel.SetActive(true);
            // Instantiating the panel is expected to run its LoadProgress Awake, which sets
            // Instance; clearing ignoreUpdate then lets event messages reach it.
            Jalnetix.LoadProgress.Instance.ignoreUpdate = false;
            www.assetBundle.Unload(false);
            www.Dispose();

        }
        GameObject go = GameObject.Find("GameManager");
        if (!go)
        {
            go = new GameObject("GameManager");
            go.AddComponent<Main>();
            DontDestroyOnLoad(go);
        }



        yield return new WaitForEndOfFrame();

        OnFinished();
    }
    protected virtual float PlayAnimation()
    {
        return 0;
    }

    void OnFinished()
    {
        LuaHelper.GetResManager().CheckResource(OnCheckRes, "Hall");
    }

    void OnCheckRes()
    {
        if (!AppConst.isVerify)
        {
            SceneManager.Instance.AsyncOpenScene("Hall");   
        }
        else
        {
            // In verify mode the FruitLine resources are also checked before Hall opens.
            LuaHelper.GetResManager().CheckResource(()=>{SceneManager.Instance.AsyncOpenScene("Hall");}, "FruitLine");
        }

    }
}
