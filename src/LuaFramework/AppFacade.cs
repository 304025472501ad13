using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Holds the managers Main creates (one per type) and carries each message sent with
    /// SendMessageCommand to the handler registered for its name; a message nobody handles is
    /// dropped.
    /// </summary>
    public class AppFacade
    {
        private static AppFacade instance = new AppFacade();
        private Dictionary<Type, Component> mManagers = new Dictionary<Type, Component>();
        private Dictionary<string, Action<string, object>> mHandlers = new Dictionary<string, Action<string, object>>();

        public static AppFacade Instance
        {
            get { return instance; }
        }

        public void AddManager(Component manager)
        {
            mManagers[manager.GetType()] = manager;
        }

        public T GetManager<T>() where T : Component
        {
            Component manager;
            mManagers.TryGetValue(typeof(T), out manager);
            return manager as T;
        }

        public void RegisterMessage(string name, Action<string, object> handler)
        {
            mHandlers[name] = handler;
        }

        public void SendMessageCommand(string name, object body = null)
        {
            Action<string, object> handler;
            if (mHandlers.TryGetValue(name, out handler))
            {
                handler(name, body);
            }
        }
    }
}
