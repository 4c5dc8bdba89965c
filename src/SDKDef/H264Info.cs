/*
 * H.264 stream description: config_hwType, frame size, frame rate as fpsNum/fpsDen, GOP size,
 * bitrate, and encDataSize with a 64-byte encData array.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public struct H264Info
    {
        public int config_hwType;
        public ushort width;
        public ushort height;
        public ushort fpsNum;
        public ushort fpsDen;
        public ushort gopSize;
        public ushort bitrate;
        public int encDataSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] encData;
    }
}
