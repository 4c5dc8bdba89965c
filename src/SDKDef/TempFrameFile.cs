/*
 * Raw native pointers to a frame file's parts, plus byte sizes for two images.
 */
using System;

namespace LanteRel.SDKDef
{
    public struct TempFrameFile
    {
        public IntPtr ffh;
        public IntPtr custom;
        public IntPtr dfh;
        public IntPtr dfd;
        public IntPtr visiImage;
        public IntPtr coverImage;
        public int visiImageSize;
        public int coverImageSize;
    }
}
