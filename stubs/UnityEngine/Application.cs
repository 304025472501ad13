// Stands in for UnityEngine.Application, Time and Debug: paths, platform, quit, the log, fixed-step time.
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        public static event LogCallback logMessageReceived;
        internal static void ClearLogListeners() { logMessageReceived = null; }
        internal static void RaiseLog(string condition, string stackTrace, LogType type) { logMessageReceived?.Invoke(condition, stackTrace, type); }

        static string s_persistent;
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        /// <summary>LYGAME_DATA if set, else dataPath/PersistentData; created on first use.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_persistent == null)
                {
                    string env = Environment.GetEnvironmentVariable("LYGAME_DATA");
                    SetPersistentDataPath(string.IsNullOrEmpty(env) ? dataPath + "/PersistentData" : env);
                }
                return s_persistent;
            }
        }
        /// <summary>Stand-in's own: moves persistentDataPath (tests point it at a temp folder).</summary>
        public static void SetPersistentDataPath(string path)
        {
            s_persistent = path.TrimEnd('/', '\\');
            Directory.CreateDirectory(s_persistent);
        }

        public static RuntimePlatform platform
        {
            // Always reports a player platform (Windows, macOS or Linux) from the host OS; Unity
            // reports the editor values inside the editor and also Android and iPhone.
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }
        /// <summary>
        /// A fixed true in this stub; Unity gives false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        public static NetworkReachability internetReachability
        {
            get
            {
                foreach (var n in NetworkInterface.GetAllNetworkInterfaces())
                    if (n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        return NetworkReachability.ReachableViaLocalAreaNetwork;
                return NetworkReachability.NotReachable;
            }
        }

        /// <summary>
        /// Only sets EngineLoop.QuitRequested here, whereas Unity's player shuts itself down.
        /// </summary>
        public static void Quit() { EngineLoop.QuitRequested = true; }
    }

    /// <summary>Fixed-step time: every frame lasts 1/30 s so runs are repeatable.</summary>
    public partial class Time
    {
        const double Step = 1.0 / 30.0;
        static double s_time;
        static int s_frame;

        internal static void Advance() { s_frame++; s_time += Step; }
        internal static void ResetTime() { s_frame = 0; s_time = 0; }

        public static float deltaTime { get { return (float)Step; } }
        public static float time { get { return (float)s_time; } }
        internal static double timeAsDouble { get { return s_time; } }
        public static int frameCount { get { return s_frame; } }
    }

    /// <summary>Writes each message as one console line and raises Application.logMessageReceived.</summary>
    public partial class Debug
    {

        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context argument is ignored here; Unity uses it to point at the object in the
        /// editor.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Emit(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? ""); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message is Object o && !o ? "null" : message.ToString();
            Emit(type, text, type == LogType.Error ? new System.Diagnostics.StackTrace(2, false).ToString() : "");
        }

        static void Emit(LogType type, string text, string stack)
        {
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.RaiseLog(text, stack, type);
        }
    }
}
