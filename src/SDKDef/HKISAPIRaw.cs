/*
 * Raw exchange with the text held inline: an isapi path of 128 characters, mode, size fields, and
 * 1024-character req and resp strings.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public struct HKISAPIRaw
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string isapi;
        public int mode;
        public int reqSize;
        public int respSizeMax;
        public int respSizeReturn;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string req;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string resp;
    }
}
