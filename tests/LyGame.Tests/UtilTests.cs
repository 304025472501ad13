/*
 * Calls LuaFramework.Util from a Lua script that gathers its results in a table, and checks each
 * result in C#. It builds a Root/Panel/Button+Label hierarchy first so that Child and Peer have
 * targets. Afterwards it sends NGUI touches through UICamera to handlers that Lua registered with
 * AddClick and AddOnDrag. The other tests call the formatting helpers directly, one branch per
 * assertion.
 */
using System;
using System.Globalization;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

// J3: Lua calls LuaFramework.Util through LuaFramework_UtilWrap; then the rules with branches behind it.
public class UtilTests
{
    const string Check = @"
UtilCheck = {}
local Util = LuaFramework.Util
function UtilCheck.Run(root)
  local r = {}
  r.int, r.long, r.uint = Util.Int('42'), Util.Long(2^40), Util.UInt(3000000000)
  r.bits = Util.BitOperation(12, 10) .. ' ' .. Util.OrOperation(12, 10)
  r.md5 = Util.md5('abc')
  r.numeric = tostring(Util.IsNumeric('-12.5')) .. ' ' .. tostring(Util.IsNumeric('12a'))
  r.split = Util.Split('a,b,,c', ',').Length .. ' ' .. Util.Split('', ',').Length
  r.md5ok, r.md5err = pcall(Util.md5file, Util.DataPath .. 'missing/files.txt')
  local button = Util.Child(root, 'Panel/Button')
  r.peer = Util.Peer(button, 'Label').name
  r.none = Util.Child(root.transform, 'Nope') == nil
  Util.AddClick(button, function(go, tag) UtilCheck.clicked = go.name .. ' ' .. tag end, 'ok')
  Util.AddOnDrag(button, function(go, delta) UtilCheck.dragged = delta.x end)
  r.upper = Util.NumberToUpper(10203)
  r.bytes = Util.GetBytes({1, 2, 255})
  r.badbyte = pcall(Util.GetBytes, {256})
  r.points = Util.LuaTableToVector3s({{x = 1, y = 2}, {x = 3, y = 4, z = 5}})
  r.db = Util.NewDataBase()
  r.util = Util.New()
  r.path, r.net = Util.DataPath, Util.NetAvailable
  return r
end
function UtilCheck.Seen() return UtilCheck.clicked, UtilCheck.dragged end
";

    [Fact]
    public void LuaCallsUtilThroughTheWrapAndItsHandlersGetNGUIsTouches()
    {
        LuaTests.Lua(("UtilCheck.lua", Check)).DoFile("UtilCheck");
        // Child resolves "Panel/Button" from root, and Peer finds "Label" as a sibling under the
        // same Panel.
        var root = new GameObject("Root");
        var panel = new GameObject("Panel");
        panel.transform.SetParent(root.transform, false);
        var button = new GameObject("Button");
        button.transform.SetParent(panel.transform, false);
        new GameObject("Label").transform.SetParent(panel.transform, false);

        // Lua numbers come back as doubles, so Int, Long and UInt are compared as doubles; 2^40 is
        // 1099511627776.
        var r = (LuaTable)Util.CallMethod("UtilCheck", "Run", root)[0];
        Assert.Equal(42.0, r["int"]);
        Assert.Equal(1099511627776.0, r["long"]);
        Assert.Equal(3000000000.0, r["uint"]);
        // 12 is 1100 and 10 is 1010 in binary, so AND gives 1000 = 8 and OR gives 1110 = 14.
        Assert.Equal("8 14", r["bits"]);
        // The standard MD5 test vector for "abc", as lowercase hex.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", r["md5"]);
        Assert.Equal("true false", r["numeric"]);
        // "a,b,,c" keeps its empty field and gives 4 parts; an empty string gives 0.
        Assert.Equal("4 0", r["split"]);
        // md5file on a missing file raises a Lua error, which pcall catches; its message carries
        // the path.
        Assert.Equal(false, r["md5ok"]);
        Assert.Contains("missing/files.txt", (string)r["md5err"]);
        Assert.Equal("Label", r["peer"]);
        Assert.Equal(true, r["none"]);
        // 10203 has a zero thousands digit and a zero tens digit, and each becomes one 零.
        Assert.Equal("壹万零贰佰零叁", r["upper"]);
        Assert.Equal(new byte[] { 1, 2, 255 }, r["bytes"]);
        // 256 does not fit in a byte, so GetBytes raises an error and pcall returns false.
        Assert.Equal(false, r["badbyte"]);
        // The missing z becomes 0.
        Assert.Equal(new[] { new Vector3(1, 2, 0), new Vector3(3, 4, 5) }, r["points"]);
        Assert.IsType<Jalnetix.Net.DataBase>(r["db"]);
        Assert.IsType<Util>(r["util"]);
        Assert.Equal(Util.DataPath, r["path"]);
        Assert.Equal(true, r["net"]);

        // Click reaches the AddClick handler with tag "ok"; press, drag by (7,0) and release give
        // the drag handler a delta whose x is 7.
        UICamera.Click(button);
        UICamera.Press(button, Vector2.zero);
        UICamera.Drag(new Vector2(7, 0));
        UICamera.Release();
        Assert.Equal(new object[] { "Button ok", 7.0 }, Util.CallMethod("UtilCheck", "Seen"));
    }

    [Fact]
    public void MoneyGroupsThousandsWithTwoDecimalsOnlyForAFractionAndPhonesGroup344()
    {
        // Whole values get no decimals and fractional ones get two; strings are parsed, and a
        // non-numeric string throws FormatException.
        Assert.Equal("1,234,567", Util.MoneyFormat(1234567.0));
        Assert.Equal("999", Util.MoneyFormat("999"));
        Assert.Equal("1,234.50", Util.MoneyFormat(1234.5));
        Assert.Equal("-1,000", Util.MoneyFormat(-1000L));
        Assert.Throws<FormatException>(() => Util.MoneyFormat("12a"));

        // Eleven digits are grouped 3-4-4, seven become 3-4, and three stay as they are; text with
        // non-digits is unchanged, and null stays null.
        Assert.Equal("138 1234 5678", Util.FormatPhoneNum("13812345678"));
        Assert.Equal("138 1234", Util.FormatPhoneNum("1381234"));
        Assert.Equal("110", Util.FormatPhoneNum("110"));
        Assert.Equal("+86-138", Util.FormatPhoneNum("+86-138"));
        Assert.Null(Util.FormatPhoneNum(null));
    }

    [Fact]
    public void NumberToUpperWritesCapitalNumeralsWithOneZeroPerGapAndWanYiParts()
    {
        Assert.Equal("零", Util.NumberToUpper(0));
        Assert.Equal("壹拾", Util.NumberToUpper(10));
        // Any run of missing places writes one 零: 1010 skips the hundreds and 1001 skips both the
        // hundreds and the tens.
        Assert.Equal("壹仟零壹拾", Util.NumberToUpper(1010));
        Assert.Equal("壹仟零壹", Util.NumberToUpper(1001));
        Assert.Equal("壹万零壹", Util.NumberToUpper(10001));
        Assert.Equal("壹拾万零壹佰", Util.NumberToUpper(100100));
        // 1010000 is 101 in the 万 group; 100000001 drops a whole zero 万 group with a single 零.
        Assert.Equal("壹佰零壹万", Util.NumberToUpper(1010000));
        Assert.Equal("壹亿零壹", Util.NumberToUpper(100000001));
        Assert.Equal("壹亿贰仟叁佰肆拾伍万陆仟柒佰捌拾玖", Util.NumberToUpper(123456789.0));
        // 10^12 is written as 万 over 亿, with no larger unit.
        Assert.Equal("壹万亿", Util.NumberToUpper(1000000000000L));
        // A negative string gets the 负 prefix and its fraction is dropped rather than rounded, so
        // 12.7 gives 12.
        Assert.Equal("负壹拾贰", Util.NumberToUpper("-12.7"));
    }

    [Fact]
    public void GetTimeSpanSaysHowLongAgoInTheLargestWholeUnit()
    {
        // Times are sent as local "yyyy-MM-dd HH:mm:ss"; 20 seconds ago and a future time both
        // give 刚刚, and 5.5 minutes, 3.2 hours and 2.5 days floor to 5, 3 and 2.
        DateTime now = DateTime.Now;
        string Ago(TimeSpan t) { return Util.GetTimeSpan((now - t).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)); }
        Assert.Equal("刚刚", Ago(TimeSpan.FromSeconds(20)));
        Assert.Equal("刚刚", Ago(TimeSpan.FromMinutes(-5)));
        Assert.Equal("5分钟前", Ago(TimeSpan.FromMinutes(5.5)));
        Assert.Equal("3小时前", Ago(TimeSpan.FromHours(3.2)));
        Assert.Equal("2天前", Ago(TimeSpan.FromDays(2.5)));
        // An all-digit string is read as Unix seconds; 3700 seconds is 1 hour 1 minute 40 seconds,
        // so 1小时前.
        Assert.Equal("1小时前", Util.GetTimeSpan((DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 3700).ToString()));
        Assert.Throws<FormatException>(() => Util.GetTimeSpan("yesterday"));
    }
}
