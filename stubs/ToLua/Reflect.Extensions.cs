// Stand-in for tolua's export of extension methods: Lua calls them as methods of the objects they extend.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace LuaInterface
{
    static partial class Reflect
    {
        static ILookup<string, MethodInfo> extensions;
        static int extensionAssemblies;

        // The public extension methods `name` whose `this` takes a t (tween:OnComplete(f) on a DOTween tween), or null.
        // A generic one is closed on t when its `this` is its one type parameter.
        static object Extension(Type t, string name)
        {
            Assembly[] all = AppDomain.CurrentDomain.GetAssemblies();
            if (extensions == null || all.Length != extensionAssemblies)
            {
                extensionAssemblies = all.Length;
                extensions = all.Where(a => !a.IsDynamic).SelectMany(Exported)
                    .Where(x => x.IsSealed && x.IsAbstract && x.IsDefined(typeof(ExtensionAttribute), false))
                    .SelectMany(x => x.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    .Where(x => x.IsDefined(typeof(ExtensionAttribute), false)).ToLookup(x => x.Name);
            }
            var found = new List<MethodBase>();
            foreach (MethodInfo m in extensions[name])
            {
                Type p = m.GetParameters()[0].ParameterType;
                if (!m.IsGenericMethodDefinition) { if (p.IsAssignableFrom(t)) found.Add(m); continue; }
                if (!p.IsGenericParameter || m.GetGenericArguments().Length != 1) continue;
                try { found.Add(m.MakeGenericMethod(t)); }
                catch (ArgumentException) { }   // t breaks the type parameter's constraints
            }
            return found.Count > 0 ? new Group(found.ToArray()).index : null;
        }

        static Type[] Exported(Assembly a)
        {
            try { return a.GetExportedTypes(); }
            catch (Exception) { return Type.EmptyTypes; }
        }
    }
}
