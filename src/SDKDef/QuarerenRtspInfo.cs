/*
 * RTSP settings with a 256-byte ANSI Url; three option bytes plus five pad bytes put DataWidth at
 * offset 264.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public struct QuarerenRtspInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Url;
        public byte TransMode;
        public byte CacheTime;
        public byte CopyY;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        private byte[] pad;
        public UInt16 DataWidth;
        public UInt16 DataHeight;
    }
}
