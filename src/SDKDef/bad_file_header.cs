/*
 * Header passed by reference to caliVerifyBad: a 32-byte ANSI camera id, then three ints.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public struct bad_file_header
    {
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string camera_id;
        public int width;
        public int height;
        public int count;
    }
}
