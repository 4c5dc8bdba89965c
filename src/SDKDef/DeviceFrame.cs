/*
 * Frame size and three native pointers: tempHead, temp and bmp.
 */
using System;

namespace LanteRel.SDKDef
{
    public struct DeviceFrame
    {
        public ushort width;
        public ushort height;
        public int pad;
        public IntPtr tempHead;
        public IntPtr temp;
        public IntPtr bmp;
    }
}
