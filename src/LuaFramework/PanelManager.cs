/*
 * Instantiates UI prefabs as named copies that keep the prefab's layer and local scale.
 * CreateObject works at once under a given parent. CreatePrefabs and CreateDontDestoryPanel load
 * the prefab from a bundle inside a coroutine, instantiate it at the end of that frame, and pass
 * the object to an optional Lua function one end-of-frame later. Panels from
 * CreateDontDestoryPanel sit under a shared "DontDestoryUI" root that survives scene loads, and
 * isDontDestory searches that root.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;

namespace LuaFramework
{
    public class PanelManager : Manager
    {
        public PanelManager() { }

        public GameObject CreateObject(string name, GameObject prefab, GameObject parent)
        {
            GameObject go = GameObject.Instantiate(prefab);
            go.name = name;
            go.layer = prefab.layer;
            // Setting the parent keeps the world transform, so the local scale is reset to the
            // prefab's afterwards.
            go.transform.parent = parent.transform;
            go.transform.localScale = prefab.transform.localScale;
            return go;
        }


        public void CreatePrefabs(string name,string bundleName,bool addComponent , LuaFunction func = null)
        {
            StartCoroutine(StartCreatePrefabs(name,bundleName,addComponent,func));
        }

        /// <summary>
        /// The result gets no parent and stays at the scene root. The LuaBehaviour is added before
        /// the Lua function runs.
        /// </summary>
        private IEnumerator StartCreatePrefabs(string name, string bundleName, bool addComponent, LuaFunction func = null)
        {
            AssetBundle bundle = ResManager.LoadBundle(bundleName);
            var prefab = bundle.LoadAsset(name, typeof(GameObject)) as GameObject;
            yield return new WaitForEndOfFrame();
            var go = GameObject.Instantiate(prefab);
            go.name = name;
            go.layer = prefab.layer;
            go.transform.localScale = prefab.transform.localScale;
            go.transform.localPosition = prefab.transform.localPosition;
            yield return new WaitForEndOfFrame();
            if (addComponent)
            {
                go.AddComponent<LuaBehaviour>().OnInit(bundle);
            }
            if (func != null)
            {
                func.Call<GameObject>(go);
            }
        }

        public bool isDontDestory(string path)
        {
            var goUI = GameObject.Find("DontDestoryUI");
            if (!goUI) return false;
            // A found Transform converts to true; a missing root or a missing child gives false.
            return goUI.transform.FindChild(path);
        }

        public void CreateDontDestoryPanel(string name, string bundle, LuaFunction func = null)
        {
            // A root built from the Resources prefab is renamed to drop the "(Clone)" suffix, so
            // later Find calls by name match it.
            var goUI = GameObject.Find("DontDestoryUI");
            if (!goUI)
            {
                goUI = Instantiate(Resources.Load("DontDestoryUI")) as GameObject;
                goUI.name = "DontDestoryUI";
                GameObject.DontDestroyOnLoad(goUI);
            }
            // Only existing children count. A panel whose coroutine is still running is not a
            // child yet, so a second call made then starts another one.
            if (goUI.transform.FindChild(name)) return;
            StartCoroutine(OnCreateDontDestoryPanel(goUI.transform, name, bundle, func));
        }

        IEnumerator OnCreateDontDestoryPanel(Transform parent, string name, string bundleName, LuaFunction func)
        {
            AssetBundle bundle = ResManager.LoadBundle(bundleName);
            var prefab = bundle.LoadAsset(name, typeof(GameObject)) as GameObject;
            yield return new WaitForEndOfFrame();
            var go = GameObject.Instantiate(prefab);
            go.name = name;
            go.layer = prefab.layer;
            go.transform.parent = parent;
            go.transform.localScale = prefab.transform.localScale;
            go.transform.localPosition = prefab.transform.localPosition;
            yield return new WaitForEndOfFrame();
            if (func != null) func.Call<GameObject>(go);
        }

        public void DestoryAllChilds(GameObject parent)
        {
            // Destroy is deferred to the end of the frame, so childCount and the indices stay
            // stable while the loop runs.
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                Destroy(parent.transform.GetChild(i).gameObject);
            }
        }
        public Transform[] GetAllChilds(GameObject parent)
        {
            int count = parent.transform.childCount;
            Transform[] array = new Transform[count];
            for (int i = 0; i < count; i++)
            {
                array[i] = parent.transform.GetChild(i);
            }
            return array;
        }
    }
}
