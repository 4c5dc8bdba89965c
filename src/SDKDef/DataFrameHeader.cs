/*
 * Fixed 128-byte sequential header of a D8-series frame: size, compressed size and type, frame
 * index, Slope and Offset, several temperature fields, GPIO input bytes and a 64-bit timestamp.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <summary>
    /// D8系列帧结构
    /// </summary>
    /// <seealso cref="LanteRel.SDKDef.DLL.stream_get_header"/>
    [StructLayout(LayoutKind.Sequential, Size = 128)]
    public struct DataFrameHeader
    {
        public UInt16 Width;
        public UInt16 Height;
        /// <summary>
        /// zlib压缩后数据量
        /// </summary>
        public UInt32 ComSize;
        public byte DataType;
        /// <summary>
        /// 数据图像的压缩类型
        /// </summary>
        public byte ComType;
        /// <summary>
        /// 帧号, 用来校验数据丢失
        /// </summary>
        public UInt16 Index;
        public UInt16 Slope;
        public Int16 Offset;
        public int FPATemp;
        public int ShellTemp;
        public byte Fixed;
        public byte GpioInput0;
        public byte GpioInput1;
        /// <summary>
        /// 填充
        /// </summary>
        byte pad1;
        /// <summary>
        /// 填充
        /// </summary>
        int pad2;
        /// <summary>
        /// With the three GPIO bytes, pad1 and pad2 bring this field to offset 32; the fields end
        /// at 52 and the rest up to 128 is padding.
        /// </summary>
        public Int64 Timestamp;
        public int c1CaliTemp;
        public int c1ShellTemp;
        public int c1ShellTempDelta;
    }
}
