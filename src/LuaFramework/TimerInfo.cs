/*
 * Holds one timer entry: a tick count, stop and delete flags, and the target object and class name
 * given at construction, with new entries starting undeleted.
 */
using UnityEngine;
using System;

namespace LuaFramework
{
    /// <summary>
    /// Unity之实现Timer
    /// </summary>
    public class TimerInfo
    {
        public long tick;
        public bool stop;
        public bool delete;
        public UnityEngine.Object target;
        public string className;
        public TimerInfo(string className, UnityEngine.Object target)
        {
            this.className = className;
            this.target = target;
            this.delete = false;
        }
    }    
}
