/*
 * Runs one Lua function that calls each IOSHelper method in turn, then checks the four values it
 * returns: the scheme info, a bundle value, the battery level and the UUID.
 */
using System.IO;
using LuaFramework;
using Xunit;

public class IOSHelperTests
{
    const string Calls = @"
Ios = {}
function Ios.Run()
  local ios = IOSHelper.Instance
  ios:thirdPartyLogin(1, 'ext')
  ios:thirdPartyShare(0, 1, 'http://127.0.0.1/', 'title', 'message', '/tmp/none.png', 'ext')
  ios:thirdpartyPay(1, 'p1', 'gold', '100 gold', '6.00', 'order-1', '42', 'player', 'code', 'http://127.0.0.1/notify', 'e1', 'e2')
  ios:doCopyStr('copied')
  ios:doDefineHeadPhoto(1, 0, 0, '/tmp', 'head.png')
  ios:doSaveImageToLibrary('/tmp/none.png')
  ios:LoginAnalytics('weixin', true)
  ios:RegisterAnalytics('phone', false)
  ios:PurchaseAnalytics('p1', 'gold', 6.5, true, 1)
  ios:OpenApp('other')
  return ios:doGetSchemeInfo(), ios:GetBundleInfoByKey('channel'), ios:doGetBatteryLevel(), ios:GetUUID()
end
";

    // J23: Lua calls every IOSHelper method; each reaches the native stand-in of the iOS side through "__Internal".
    [Fact]
    public void LuaCallsEveryMethodOnTheNativeStandIn()
    {
        var lua = LuaTests.Lua(("Ios.lua", Calls));
        // Installed before Run is called, because every call Run makes on IOSHelper.Instance goes
        // through what is installed here.
        IOSNative.Install(typeof(IOSHelper).Assembly);
        lua.DoFile("Ios");

        object[] r = Util.CallMethod("Ios", "Run");
        // Values are compared in order: empty scheme info, empty bundle value for "channel", a
        // battery level of -1.0, and a UUID equal to the trimmed text of /etc/machine-id.
        Assert.Equal(new object[] { "", "", -1.0, File.ReadAllText("/etc/machine-id").Trim() }, r);
    }
}
