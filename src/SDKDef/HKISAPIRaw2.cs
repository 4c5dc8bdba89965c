/*
 * Same fields as HKISAPIRaw, but req and resp are native pointers, so their buffers live outside
 * the struct.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public struct HKISAPIRaw2
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string isapi;
        public int mode;
        public int reqSize;
        public int respSizeMax;
        public int respSizeReturn;
        public IntPtr req;
        public IntPtr resp;
    }
}
