using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Every extern here uses DllImport("__Internal"), so it binds to symbols linked into the iOS
/// player binary; outside iOS the host resolves "__Internal" to the native stand-in (IOSNative.Install).
/// </summary>
public class IOSHelper{
	#region 微信

	/// <summary>
	/// 调用微信登录
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void callWeiXinLogin();

	[DllImport ("__Internal")]
	private static extern void callWeiXinShare(int _type, string url, string title, string message, string imagePath, string extInfo);

	#endregion

	#region 充值支付

	/// <summary>
	/// 调用支付方法
	/// </summary>
	/// <param name="payType">支付类型(0：支付宝，1.微信，2.银联)目前默认使用微信</param>
	/// <param name="productId"> 道具ID</param>
	/// <param name="productName">道具名称</param>
	/// <param name="productDes">道具描述</param>
	/// <param name="price">道具价格</param>
	/// <param name="orderId">支付订单号(充值操作时该项必须传递，与充值物品的日志相关)</param>
	/// <param name="userId">角色ID</param>
	/// <param name="userName">角色名 </param>
	/// <param name="payCode">支付通道号码</param>
	/// <param name="notifyUrl">接收服务器支付成功通知回调的地址</param>
	/// <param name="extinfo1">客户端私有信息</param>
	/// <param name="extinfo2">客户端私有信息</param>
	[DllImport ("__Internal")]
	private static extern void callPhonePay(int payType, string productId, string productName, string productDes, string price, string orderId, string userId, string userName, string payCode, string notifyUrl, string extinfo1, string extinfo2 );
	#endregion

	/// <summary>
	/// 复制字符串到剪切板
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void callCopyStr(string msg);

	/// <summary>
	/// 获取是否需要跳转的信息
	/// </summary>
	[DllImport ("__Internal")]
	private static extern string callGetSchemeInfo();

	[DllImport ("__Internal")]
	private static extern void  callDefineHeadPhoto(int _type, int _width, int _height, string _path, string _headName);

	[DllImport ("__Internal")]
    private static extern int callGetBatteryLevel();

	/// <summary>
    /// 保存图片到相簿
	/// </summary>
	[DllImport("__Internal")]
	private static extern void callSaveImageToLibrary(string imagePath);

    /// <summary>
    /// Without a MarshalAs attribute a C# bool crosses as a 4-byte integer, so the native parameter
    /// must be int-sized, not a 1-byte bool.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void callLoginAnalytics(string method, bool isSuccess);

    [DllImport("__Internal")]
    private static extern void callRegisterAnalytics(string method, bool isSuccess);

    /// <summary>
    /// The double price crosses as an 8-byte floating value, unlike the string price passed to
    /// callPhonePay.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void callPurchaseAnalytics(string goodsId, string goodsName,double price , bool iSuccess, int goodsCount);

	/// <summary>
	/// A string return is copied into a managed string and the native buffer is then freed by the
	/// runtime. Each native getter here must therefore return a heap copy, not a static or
	/// autoreleased pointer.
	/// </summary>
	[DllImport("__Internal")]
    private static extern string callGetBundleInfoByKey(string key);

    [DllImport("__Internal")]
    private static extern string callGetUUID();

    [DllImport("__Internal")]
    private static extern void callOpenApp(string name);

    /// <summary>
    /// Created on first access. The class holds no fields besides this one, so every instance
    /// forwards to the same native calls.
    /// </summary>
    static IOSHelper _instance = null;
	public static IOSHelper Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new IOSHelper ();
			}
			return _instance;
		}
	}

	//登陆SDK
	public void thirdPartyLogin(int loginType, string extInfo)
	{
		callWeiXinLogin ();
	}

	//分享
	public void thirdPartyShare(int sharetype, int type, string url, string title, string message, string imagePath, string extInfo)
	{
		callWeiXinShare (type, url, title, message, imagePath, extInfo);
	}

	//第三方支付
	public void thirdpartyPay(int payType, string productId, string productName, string productDes, string price, string orderId,
		string userId, string userName, string payCode, string notifyUrl, string extinfo1, string extinfo2)
	{
		callPhonePay (payType, productId, productName, productDes, price, orderId, userId, userName, payCode, notifyUrl, extinfo1, extinfo2);
	}

	//拷贝
	public void doCopyStr(string msg)
	{
		callCopyStr (msg);
	}

	//获取是否需要跳转的信息
	public string doGetSchemeInfo(){
		return callGetSchemeInfo ();
	}

	//定义头像信息 width height都为0 表示头像不进行修剪
	public void doDefineHeadPhoto(int _type, int _width, int _height, string _path, string _headName)
	{
		// All five values pass through unchanged, so a width and height of 0 reach native code as
		// is.
		callDefineHeadPhoto (_type, _width, _height, _path, _headName);
	}

	/// <summary>
	/// 获取电池电量
	/// </summary>
	public int doGetBatteryLevel(){
		return callGetBatteryLevel ();
	}

	/// <summary>
	/// 保存图片到相簿
	/// </summary>
	public void doSaveImageToLibrary(string imagePath)
	{
		callSaveImageToLibrary (imagePath);
	}

    /// <summary>
    /// 账户登录统计
    /// </summary>
    public void LoginAnalytics(string method, bool isSuccess)
    {
        callLoginAnalytics(method, isSuccess);
    }

    /// <summary>
    /// 账户注册统计
    /// </summary>
    public void RegisterAnalytics(string method, bool isSuccess)
    {
        callRegisterAnalytics(method, isSuccess);
    }

    /// <summary>
    /// 充值统计
    /// </summary>
    public void PurchaseAnalytics(string goodsId, string goodsName,double price , bool iSuccess, int goodsCount)
    {
        callPurchaseAnalytics(goodsId, goodsName,price, iSuccess, goodsCount);
    }

    /// <summary>
    /// 获取Bundle不同环境值
    /// </summary>
    public string GetBundleInfoByKey(string key)
    {
        return callGetBundleInfoByKey(key);
    }

    /// <summary>
    /// 获取UUID
    /// </summary>
    public string GetUUID()
    {
        return callGetUUID();
    }

    /// <summary>
    /// 唤起App
    /// </summary>
    public void OpenApp(string name)
    {
        callOpenApp(name);
    }
}
