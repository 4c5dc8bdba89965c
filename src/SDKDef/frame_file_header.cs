/*
 * Fixed 128-byte header sharing its first four fields with bs_file_header. It replaces the
 * temperatures with a FixInfo struct followed by a palette byte, and Size pads the struct to 128
 * bytes.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 128)]
    public struct frame_file_header
    {

        /// char[32]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string camera_id;

        /// int64_t
        public long captured_time;

        /// uint16_t
        public ushort width;

        /// uint16_t
        public ushort height;

        /// fix_info_t
        public FixInfo fix_info;

        /// int8_t
        public byte palette;
    }
}
