/*
 * Connection settings: url, username and password as fixed-size inline strings, plus a 16-bit
 * timeout followed by two bytes of padding.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public struct HKISAPIConfig
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string url;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string username;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string password;
        public ushort timeout;
        ushort pad;
    }
}
