/*
 * Tracks dotted version strings per module in two tables, local and server, each parsed from lines
 * of the form name-version. Versions compare as integers with the dots removed. Save copies one
 * module's server version into the local table and rewrites version.txt under the data path.
 * Lookups map the name Hall to LyGame first.
 */
using System.Collections;
using System.IO;
using LuaFramework;

public class VersionManager
{
    private static Hashtable cVersion = new Hashtable();
    private static Hashtable sVersion = new Hashtable();
    public static string localVersionPath
    {
        get
        {
            return Util.DataPath + "version.txt";
        }
    }
    public static string appContentVersionPath
    {
        get
        {
            return Util.AppContentPath() + "version.txt";
        }
    }
    public static bool ReadLocalVers()
    {
        cVersion.Clear();
        // A missing file leaves the local table empty and returns false. Each line must contain a
        // '-', and a repeated name throws from Hashtable.Add.
        if (!File.Exists(localVersionPath))
        {
            return false;
        }
        string name;
        string version;
        string[] kv;
        string[] strArray = File.ReadAllLines(localVersionPath);

        for (int i = 0; i < strArray.Length; i++)
        {
            kv = strArray[i].Trim().Split('-');
            name = kv[0];
            version = kv[1];
            cVersion.Add(name, version);
        }
        return true;
    }
    /// <summary>
    /// Adds to the existing table without clearing it, and lines lacking a '-' are skipped.
    /// </summary>
    public static void ReadLocalVers(string str)
    {
        string name;
        string version;
        string[] kv;
        string[] strArray = str.Split('\n');
        for (int i = 0; i < strArray.Length; i++)
        {
            kv = strArray[i].Trim().Split('-');
            if (kv.Length < 2) continue;
            name = kv[0];
            version = kv[1];
            cVersion.Add(name, version);
        }
    }

    public const string HALLNAME = "Hall";
    public const string APPVERSIONKEY = "app";
    public static int GetLocalVer(string name)
    {
        if (name.Equals(APPVERSIONKEY))
        {
            // The app version comes from a fixed string, so "1.3.0" gives 130.
            return int.Parse("1.3.0".Replace(".", string.Empty));
        }
        return ConvertVersion(GetLocalVerStr(name));
    }
    public static string GetLocalVerStr(string name)
    {
        name = ConvertKey(name);
        if (cVersion.ContainsKey(name))
        {
            return (string)cVersion[name];
        }
        string dirName = name;
        if (name.Equals("LyGame"))
        {
            dirName = HALLNAME;
        }
        // Modules not yet listed default to 1.0.0 when their folder exists in the app content path
        // (LyGame checks Hall) and to 0.0.0 otherwise. The default is cached, so Save writes it
        // too.
        string v = Directory.Exists(Util.AppContentPath() + dirName) ? "1.0.0" : "0.0.0";
        cVersion.Add(name, v);
        return v;
    }


    public static void SetServerVers(string str)
    {
        sVersion.Clear();
        string[] strArray = str.Split('\n');
        {
            for (int i = 0; i < strArray.Length; i++)
            {
                 string[] kv = strArray[i].Trim().Split('-');
                 if (kv.Length < 2) continue;
                 string name = kv[0];
                 string version = kv[1];
                 sVersion.Add(name, version);
            }
        }
    }
    public static int GetServerVer(string name)
    {
        return ConvertVersion(GetServerVerStr(name));
    }
    public static string GetServerVerStr(string name)
    {
        name = ConvertKey(name);
        if (sVersion.ContainsKey(name))
        {
            return (string)sVersion[name];
        }
        // Modules the server did not list count as 1.0.0.
        return "1.0.0";
    }

    public static bool CompareVer(string name)
    {
        int localVersion = GetLocalVer(name);
        int serverVersion = GetServerVer(name);
        // Only equality is tested, so any server change, up or down, reports a mismatch.
        return localVersion == serverVersion;
    }

    public static void Save(string name)
    {
        string key = ConvertKey(name);
        // Copies the server entry for this module, then writes every local entry as name-version
        // in the Hashtable's enumeration order.
        cVersion[key] = sVersion[key];
        string[] strArray = new string[cVersion.Count];
        int count = 0;
        foreach (DictionaryEntry entry in cVersion)
        {
            strArray[count] = entry.Key + '-'.ToString() + entry.Value;
            count++;
        }
        File.WriteAllLines(Util.DataPath + "version.txt", strArray);
    }

    private static int ConvertVersion(string ver)
    {
        if (string.IsNullOrEmpty(ver))
        {
            return 0;
        }
        // "1.2.3" becomes 123, and null or empty gives 0.
        return int.Parse(ver.Replace(".", string.Empty));
    }

    public const char VERSEPARATOR = '-';

    private static string ConvertKey(string name)
    {
        if (name.Equals(HALLNAME))
        {
            name = "LyGame";
        }
        return name;
    }
}
