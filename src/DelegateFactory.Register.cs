using System;
using System.Reflection;
using LuaInterface;

public partial class DelegateFactory
{
    /// <summary>
    /// One factory per delegate type of the fields above: it makes a delegate of that type that
    /// calls the script function behind the handle with the delegate's arguments and returns the
    /// function's first result. The lookup is then handed to the Lua bridge, which turns a Lua
    /// function into a delegate wherever C# asks for one.
    /// </summary>
    static void Register()
    {
        dict.Clear();
        foreach (FieldInfo field in typeof(DelegateFactory).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
        {
            Type type = field.FieldType;
            if (!typeof(Delegate).IsAssignableFrom(type)) continue;
            dict.Add(type, func => DelegateTraits.Build(type, LuaFunction.FromHandle(func)));
        }
        DelegateTraits.Factory = (type, func) =>
        {
            DelegateCreate create;
            return dict.TryGetValue(type, out create) ? create(func) : null;
        };
    }
}
