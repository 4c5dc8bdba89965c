/*
 * Native H.264 encoding and muxing through QuarerenFfmpeg.dll, all cdecl. H264Enc_Open returns a
 * handle that SetConfig and EncFrame take first, and Close takes by reference. EncFrame hands back
 * encoded data as a pointer and a byte count, the same pair that MuxFrame accepts.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public static class QuarerenFfmpeg
    {
        [DllImport("QuarerenFfmpeg.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr H264Enc_Open();

        [DllImport("QuarerenFfmpeg.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void H264Enc_Close(ref IntPtr pp);

        [DllImport("QuarerenFfmpeg.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int H264Enc_SetConfig(IntPtr hem, ref H264Info info);

        /// <summary>
        /// h264 and h264Size are by reference, so the native side writes back where the encoded
        /// bytes sit and how many there are.
        /// </summary>
        [DllImport("QuarerenFfmpeg.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int H264Enc_EncFrame(
            IntPtr hem,
            IntPtr input,
            ref IntPtr h264,
            ref int h264Size);

        // 写 MP4
        [DllImport("QuarerenFfmpeg.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int H264Enc_MuxBegin(IntPtr context, string fn);

        [DllImport("QuarerenFfmpeg.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int H264Enc_MuxFrame(IntPtr context, IntPtr h264, int h264Size);

        [DllImport("QuarerenFfmpeg.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int H264Enc_MuxEnd(IntPtr context);
    }
}
