/*
 * Login data as fixed-width ANSI fields; V2 adds five 16-bit ports after the same three strings.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public struct QuarerenLoginInfo
    {
        /// <summary>
        /// ByValTStr keeps room for a terminator, so 128 bytes hold at most 127 characters and
        /// longer text is cut.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string CameraAddr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Username;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Password;
    }

    public struct QuarerenLoginInfoV2
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string CameraAddr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Username;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Password;

        /// <summary>
        /// The ports follow 192 bytes of strings, 128 + 32 + 32.
        /// </summary>
        public UInt16 PortConfig;
        public UInt16 PortTemp;
        public UInt16 PortTempSingle;
        public UInt16 PortVideo;
        public UInt16 PortMix;
    }
}
