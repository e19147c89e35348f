// Stand-in for Unity's SystemInfo: the device this runs on, as a phone would report it.
using System;

namespace UnityEngine
{
    public static partial class SystemInfo
    {
        public static string deviceModel { get { return "Stand-in device"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
    }
}
