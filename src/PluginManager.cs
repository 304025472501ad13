using System;
using UnityEngine;

/// <summary>
/// The bridge to the phone's own SDKs, on the GameObject named "PluginManager" that JPush sends its
/// callbacks to. Off a phone there is no device to ask: no install data arrives and no package can be
/// installed. The battery level comes from the engine, as a percentage (-1 when unknown).
/// </summary>
public class PluginManager : MonoBehaviour
{
    private static PluginManager instance;

    public static PluginManager Instance
    {
        get
        {
            if (!instance)
            {
                GameObject go = new GameObject("PluginManager");
                instance = go.AddComponent<PluginManager>();
                DontDestroyOnLoad(go);
            }
            return instance;
        }
    }

    public void GetInstallData()
    {
    }

    public bool OpenApk(string path)
    {
        return false;
    }

    public int getBatteryLevel()
    {
        float level = SystemInfo.batteryLevel;
        return level < 0 ? -1 : (int)Math.Round(level * 100);
    }
}
