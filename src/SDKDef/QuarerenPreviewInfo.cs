/*
 * Preview settings: a window handle, a callback receiving an error code, a frame by reference and
 * CustomData, plus an output size.
 */
using System;

namespace LanteRel.SDKDef
{
    public delegate void QuarerenPreviewCallback(
        int errorCode,
        ref DataFrame dataFrame,
        IntPtr customData);

    public struct QuarerenPreviewInfo
    {
        public int DataType;

        public IntPtr Hwnd;
        public QuarerenPreviewCallback CustomCallback;
        public IntPtr CustomData;

        public UInt16 OutputWidth;
        public UInt16 OutputHeight;
    }
}
