/*
 * 256-byte H.264 stream start record: EncDataSize with a 120-byte EncData array, frame size, and
 * frame rate as FpsNum/FpsDen.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential, Size = 256)]
    public struct H264FrameStart
    {
        public UInt32 EncDataSize;
        public UInt16 Width;
        public UInt16 Height;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 120)]
        public byte[] EncData;
        public UInt16 FpsNum;
        public UInt16 FpsDen;
    }
}
