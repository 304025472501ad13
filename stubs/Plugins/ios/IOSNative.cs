// Stand-in for the iOS player's linking of "__Internal": resolves it to the native stand-in libIOSNative.so built beside this assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

public static class IOSNative
{
    static readonly HashSet<Assembly> installed = new HashSet<Assembly>();

    /// <summary>Makes the DllImport("__Internal") calls of assembly reach libIOSNative.so (once per assembly).</summary>
    public static void Install(Assembly assembly)
    {
        lock (installed)
        {
            if (!installed.Add(assembly)) return;
            NativeLibrary.SetDllImportResolver(assembly, (name, asm, path) => name == "__Internal"
                ? NativeLibrary.Load(Path.Combine(Path.GetDirectoryName(typeof(IOSNative).Assembly.Location), "libIOSNative.so"))
                : IntPtr.Zero);
        }
    }
}
