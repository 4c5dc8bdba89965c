/*
 * Native time-sync settings: two NTP server names and a time zone, each a 32-byte inline string;
 * the 96 bytes are padded to 128.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <seealso cref="LanteRel.SDKDef.DLL.p8_config_set_time_sync"/>
    /// <seealso cref="LanteRel.SDKDef.DLL.p8_config_get_time_sync"/>
    [StructLayout(LayoutKind.Sequential, Size = 128)]
    public struct CameraTimeInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string NtpServer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string NtpServer2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string TimeZone;
    }
}
