/*
 * Callback shape: an error code, a raw frame pointer and a custom pointer.
 */
using System;

namespace LanteRel.SDKDef
{
    public delegate void callback_onDeviceFrame(int errorCode, IntPtr frame, IntPtr custom);
}
