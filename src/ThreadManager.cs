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

namespace LuaFramework
{
    /// <summary>
    /// Runs thread events off the main thread and hands each result to its callback on the main
    /// thread (in Update). "UpdateDownload" (params: url, file) downloads url to file and answers
    /// NotiData("UpdateDownload", file).
    /// </summary>
    public class ThreadManager : Manager
    {
        /// <summary>
        /// Filled from download callbacks on other threads and drained in Update on the main
        /// thread. Both sides lock it.
        /// </summary>
        private Queue<Action> mDone = new Queue<Action>();

        public void AddEvent(ThreadEvent ev, Action<NotiData> func)
        {
            // Any other key is ignored, and func is never called for it.
            if (ev.Key == "UpdateDownload")
            {
                new HttpHelper((string)ev.evParams[1]).AsyDownLoad((string)ev.evParams[0], (file) =>
                {
                    lock (mDone) mDone.Enqueue(() => func(new NotiData(ev.Key, file)));
                });
            }
        }

        void Update()
        {
            while (true)
            {
                Action done;
                lock (mDone)
                {
                    if (mDone.Count == 0) return;
                    done = mDone.Dequeue();
                }
                // done runs outside the lock, so download threads waiting to enqueue are not held
                // up by a slow callback.
                done();
            }
        }
    }
}
