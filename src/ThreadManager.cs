using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 线程事件
/// </summary>
public class ThreadEvent
{
    public string Key;
    public List<object> evParams = new List<object>();
}

public class NotiData
{
    public string evName;
    public object evParam;
    public int evProgress;

    public NotiData(String name, object param) : this(name, param, 0) { }

    public NotiData(String name, object param, int progress)
    {
        this.evName = name;
        this.evParam = param;
        this.evProgress = progress;
    }
}
