/*
 * Fixed 64-byte ANSI layout holding an access key, RTSP username and password, each a 16-byte
 * inline string (at most 15 characters plus terminator).
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential, Size = 64, CharSet = CharSet.Ansi)]
    public struct AuthInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string AccessKey;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string RtspUsername;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string RtspPassword;
    }
}
