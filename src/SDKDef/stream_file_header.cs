/*
 * Fixed 128-byte header that begins exactly like frame_file_header, through fix_info. It then adds
 * fps_num, fps_den, a 32-bit frame_count, palette and a signed 16-bit record_ratio. The pad byte
 * fills the gap alignment would otherwise leave before record_ratio.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 128)]
    public struct stream_file_header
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

        /// uint16_t
        public ushort fps_num;

        /// uint16_t
        public ushort fps_den;

        /// uint32_t
        public uint frame_count;

        /// uint8_t
        public byte palette;

        /// uint8_t
        public byte pad;

        /// int16_t
        public short record_ratio;
    }
}
