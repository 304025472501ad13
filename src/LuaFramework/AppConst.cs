using System;
using UnityEngine;

namespace LuaFramework {
    public class AppConst {
        public const string AppVersion = "1.3.0";
        public const bool DebugMode = false;                       //调试模式-用于内部测试
        public const bool UpdateMode = true;                       //更新模式
        public const bool LuaByteMode = false;                      //Lua字节码模式-默认关闭 
        public const bool LuaBundleMode = true;                    //Lua代码AssetBundle模式
        public static bool isVerify = false;                    //是否为审核

        public const bool IsIosPackage = true;
        public const string AppName = "LyGame";               //应用程序名称
        public const string VerifyGame = "FruitLine";
		public const string AppPrefix = "LyGame_";            //项目部署前缀---根据前缀下载对应资源
        public const string WebUrl = "http://mdown.app-host.example/"; //测试更新地址
		public const string IOSUrl = "https://itunes.apple.com/us/app/id0000000000?l=zh&ls=1&mt=8";
		public const string IOSPackageUrl = "http://iosdown.app-host.example/DownLoad.aspx";
		public const string ApkUrl = "http://down.app-host.example/download/client.apk";

        public const int TimerInterval = 1;
        public const int GameFrameRate = 30;                      //游戏帧频

        public const string LuaTempDir = "Lua/";                  //临时目录 
        public const string ExtName = ".unity3d";                 //素材扩展名

		public static int channelCode = 0; //渠道号
		public static bool useOpenInstall = true;
		public static string bindData = string.Empty; //绑定码
		public static string wakeUpData = string.Empty; //邀请码

		public static int AppKind = 2;//游戏类型（1.棋牌， 2.捉虫，3. )

		public static bool IsBaidu()
		{
			return channelCode == 103 || channelCode == 107;
		}

		public static string appPlatform 
		{
			get
			{
				#if UNITY_IPHONE
				return IsIosPackage ? "Ios" : "Ios";
				#elif UNITY_ANDROID
				return "Android";
				#else
				return "Android";
				#endif
			}
		}

        public static string FrameworkRoot {
            get {
                return Application.dataPath + "/QiPaiFramework/LuaFramework";
            }
        }

		public static string GetWebUrl(string name = "")
		{
			if (string.IsNullOrEmpty(name) || name.Equals("Hall")) {
				name = AppName;
			}
			return string.Format("{0}{1}/{2}/", WebUrl, name, appPlatform);
		}

		public static string GetVersinUrl(string random)
		{
			return string.Format("{0}version_{1}.txt?v={2}", WebUrl, appPlatform.ToLower(), random);
		}

		public static string GetApkUrl(string ver, string random)
		{
			if (!useOpenInstall)
			{
				return string.Format("{0}apk/{1}_{2}_{3}.apk?v={4}", WebUrl, AppName.ToLower(), ver, channelCode, random);
			}
			else
			{
				return string.Format("{0}?v={1}", ApkUrl, random);
			}
		}

		public static string GetIOSUrl(string ver, string random)
		{
			return string.Format("{0}?chanelcode={1}&v={2}", IOSPackageUrl, channelCode, random);
		}
    }
}
