using System;
using System.IO;
using System.Linq;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

// J2: LuaManager runs Lua from asset bundles; Lua reaches C# through the wraps and LuaBinder's classes,
// its functions become delegates through DelegateFactory; C# calls it back through Util.CallMethod and
// LuaBehaviour.
public class LuaTests
{
    /// <summary>A fresh engine and a LuaManager registered with the facade as Main does, holding one
    /// bundle whose text assets are the given Lua files.</summary>
    internal static LuaManager Lua(params (string name, string code)[] files)
    {
        string dir = TestEngine.Reset();
        string path = Path.Combine(dir, "lua.unity3d");
        File.WriteAllText(path, string.Concat(files.Select(f => "@asset text " + f.name + "\n" + f.code + "\n")));
        var lua = new GameObject("GameManager").AddComponent<LuaManager>();
        AppFacade.Instance.AddManager(lua);
        lua.AddBundle(AssetBundle.LoadFromFile(path));
        return lua;
    }

    const string Hall = @"
local helper = require 'logic.helper'
local DataBase = Jalnetix.Net.DataBase
Hall = {}
function Hall.Awake(go) Hall.awoken = go.name end
function Hall.Start() Hall.started = true end
function Hall.Pack(main, value)
  local db = DataBase.New()
  db.mainID = main
  db.onUnPack = function(d, pos) d:WriteInt(value) return 4 end
  db:Pack()
  return db.data, db.header.uMessageSize, helper.twice(value)
end
function Hall.State() return Hall.awoken, Hall.started, LuaFramework.AppConst.AppName end
";

    [Fact]
    public void LuaFromABundleBuildsAPacketThroughTheWrapAndIsCalledBackFromCSharp()
    {
        var lua = Lua(("Hall.lua", Hall), ("logic/helper.lua", "return { twice = function(x) return x * 2 end }"));
        lua.DoFile("Hall");
        new GameObject("Hall").AddComponent<LuaBehaviour>();
        TestEngine.Step();

        object[] r = Util.CallMethod("Hall", "Pack", 7, 99);
        byte[] bytes = (byte[])r[0];
        Assert.Equal(24.0, r[1]);
        Assert.Equal(24, BitConverter.ToInt32(bytes, 0));
        Assert.Equal(7u, BitConverter.ToUInt32(bytes, 4));
        Assert.Equal(99, BitConverter.ToInt32(bytes, 20));
        Assert.Equal(198.0, r[2]);
        Assert.Equal(new object[] { "Hall", true, AppConst.AppName }, Util.CallMethod("Hall", "State"));
    }

    const string Errors = @"
Errors = {}
local DataBase = Jalnetix.Net.DataBase
function Errors.Run()
  local db = DataBase.New()
  db:Build()
  local r = {}
  r[1], r[2] = pcall(db.ReadBytes, db, 'two')
  r[3], r[4] = pcall(DataBase.New, 1)
  r[5], r[6] = pcall(function() db.len = 3 end)
  r[7], r[8] = pcall(db.ReadBytes, db, 5000)
  db:WriteInt(5)
  db.ipos = 0
  r[9] = db:ReadInt()
  return r
end
function Errors.Fail(x) error('bad ' .. x) end
";

    // A wrong argument type, a wrong argument count, a read-only field and a C# exception inside a wrap
    // all become Lua errors a script catches with pcall; the state goes on working.
    [Fact]
    public void BadCallsFromLuaRaiseLuaErrorsThatPcallCatches()
    {
        Lua(("Errors.lua", Errors)).DoFile("Errors");
        object[] r = ((LuaTable)Util.CallMethod("Errors", "Run")[0]).ToArray();
        Assert.Equal(false, r[0]);
        Assert.Contains("number expected, got string", (string)r[1]);
        Assert.Equal(false, r[2]);
        Assert.Contains("invalid arguments to ctor method: Jalnetix.Net.DataBase.New", (string)r[3]);
        Assert.Equal(false, r[4]);
        Assert.Contains("'len'", (string)r[5]);
        Assert.Equal(false, r[6]);
        Assert.Contains("ArgumentException", (string)r[7]);
        Assert.Equal(5.0, r[8]);
    }

    // A Lua error in a function C# calls comes back as LuaException; a missing function gives null, a
    // missing file an exception.
    [Fact]
    public void ALuaErrorReachesCSharpAsLuaExceptionAndAMissingFunctionAsNull()
    {
        var lua = Lua(("Errors.lua", Errors));
        lua.DoFile("Errors");
        var e = Assert.Throws<LuaException>(() => Util.CallMethod("Errors", "Fail", "input"));
        Assert.Contains("bad input", e.Message);
        Assert.Null(Util.CallMethod("Errors", "Missing"));
        Assert.Null(Util.CallMethod("NoModule", "Run"));
        Assert.Contains("Nope", Assert.Throws<LuaException>(() => lua.DoFile("Nope")).Message);
    }
}
