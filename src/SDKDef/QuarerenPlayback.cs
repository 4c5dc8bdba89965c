/*
 * Native playback of stored frame files from QuarerenSDK.dll. QuarerenPlayback_Create returns the
 * ctx that every other call takes, and Free takes it by reference. A source opens either by file
 * name and type or from raw dfh/dfd memory. Covers, single frames and saves move through
 * TempFrameFile and DataFrame structs by reference, while GetImage and SetImage exchange stretch
 * settings and a palette type.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public static class QuarerenPlayback
    {
        /// <summary>
        /// 5 × 1024 × 1024 + 256 = 5,243,136 bytes.
        /// </summary>
        public const int JpgDataMaxSize = 5 * 1024 * 1024 + 256;

        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr QuarerenPlayback_Create();
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void QuarerenPlayback_Free(ref IntPtr pp);

        /// <summary>
        /// Both image calls pass strech_control and paletteType by reference, so values can flow
        /// either way.
        /// </summary>
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void QuarerenPlayback_GetImage(IntPtr ctx, ref strech_control sc,
            ref int paletteType);
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void QuarerenPlayback_SetImage(IntPtr ctx, ref strech_control sc,
            ref int paletteType);

        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int QuarerenPlayback_OpenFile(IntPtr ctx,
             string fileName, int fileType);
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int QuarerenPlayback_OpenMem(IntPtr ctx,
            IntPtr dfh, IntPtr dfd);

        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void QuarerenPlayback_CloseFile(IntPtr ctx);

        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int QuarerenPlayback_SaveFile(IntPtr ctx,
            ref TempFrameFile tff, string fileName);

        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int QuarerenPlayback_ReadCover(IntPtr ctx,
            ref TempFrameFile tff);

        /// <summary>
        /// frameIndex selects the frame; DataFrame is marshalled by reference, in and out.
        /// </summary>
        [DllImport("QuarerenSDK.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int QuarerenPlayback_ReadFrame(IntPtr ctx,
            int frameIndex, ref DataFrame dataFrame);
    }
}
