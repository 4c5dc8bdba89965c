/*
 * Camera ID marshalled as an inline 32-byte ANSI buffer, so at most 31 characters.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CameraBasicInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string CameraId;
    }
}
