// Stands in for UnityEngine.SystemInfo: the device's unique id (this machine's, the same on every run) and
// its battery level (this machine's battery, read from Linux's /sys/class/power_supply).
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static partial class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                return Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(id)));
            }
        }

        /// <summary>The battery's charge, 0..1; -1 when there is no battery to read.</summary>
        public static float batteryLevel
        {
            get
            {
                const string supplies = "/sys/class/power_supply";
                if (!Directory.Exists(supplies)) return -1f;
                foreach (string dir in Directory.GetDirectories(supplies))
                {
                    string type = Path.Combine(dir, "type"), capacity = Path.Combine(dir, "capacity");
                    if (!File.Exists(type) || File.ReadAllText(type).Trim() != "Battery" || !File.Exists(capacity)) continue;
                    float percent;
                    if (float.TryParse(File.ReadAllText(capacity).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out percent)) return percent / 100f;
                }
                return -1f;
            }
        }
    }
}
