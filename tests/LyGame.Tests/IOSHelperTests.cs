using System.IO;
using Xunit;

public class IOSHelperTests
{
    // J23: every IOSHelper call reaches the native stand-in of the iOS side through "__Internal".
    [Fact]
    public void EveryCallRunsOnTheNativeStandIn()
    {
        TestEngine.Reset();
        IOSNative.Install(typeof(IOSHelper).Assembly);
        var ios = IOSHelper.Instance;

        ios.thirdPartyLogin(1, "ext");
        ios.thirdPartyShare(0, 1, "http://127.0.0.1/", "title", "message", "/tmp/none.png", "ext");
        ios.thirdpartyPay(1, "p1", "gold", "100 gold", "6.00", "order-1", "42", "player", "code", "http://127.0.0.1/notify", "e1", "e2");
        ios.doCopyStr("copied");
        ios.doDefineHeadPhoto(1, 0, 0, "/tmp", "head.png");
        ios.doSaveImageToLibrary("/tmp/none.png");
        ios.LoginAnalytics("weixin", true);
        ios.RegisterAnalytics("phone", false);
        ios.PurchaseAnalytics("p1", "gold", 6.0, true, 1);
        ios.OpenApp("other");

        Assert.Equal("", ios.doGetSchemeInfo());
        Assert.Equal("", ios.GetBundleInfoByKey("channel"));
        Assert.Equal(-1, ios.doGetBatteryLevel());
        Assert.Equal(File.ReadAllText("/etc/machine-id").Trim(), ios.GetUUID());
    }
}
