/*
 * Device settings in native order: ir_ip, vis_ip, a username and a password as inline ANSI buffers
 * (127 or 31 characters at most), ptzconntype as an int holding an EPtzConnType value, and a
 * millisecond timeout. Reset empties the strings, picks the IR connection type and sets the
 * timeout to 1000.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct DeviceConfig
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string ir_ip;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string vis_ip;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string vis_username;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string vis_password;

        /// <seealso cref="EPtzConnType"/>
        public int ptzconntype;

        /// <summary>
        /// 云台控制超时(毫秒)
        /// </summary>
        public int timeout;

        public void Reset()
        {
            ir_ip = "";
            vis_ip = "";
            vis_username = "";
            vis_password = "";
            ptzconntype = (int)EPtzConnType.EPtzConnType_IR;
            timeout = 1000;
        }
    }
}
