/*
 * Preview setup for both IR and VIS channels: each has a stream type, a window handle and a frame
 * callback, and they share user data and frame sizes.
 */
using System;

namespace LanteRel.SDKDef
{
    public struct DevicePreviewInfo
    {
        public IntPtr userData;

        public int ir_streamType;
        public int ir_pad;
        public IntPtr ir_hwnd;
        public callback_onDeviceFrame ir_onFrame;

        public int vis_streamType;
        public int vis_pad;
        public IntPtr vis_hwnd;
        public callback_onDeviceFrame vis_onFrame;

        public ushort ir_width;
        public ushort ir_height;
        public ushort vis_width;
        public ushort vis_height;
    }
}
