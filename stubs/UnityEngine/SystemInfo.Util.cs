// Stands in for UnityEngine.SystemInfo: the device's unique id (this machine's, the same on every run).
using System;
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
    }
}
