/*
 * Callback given a native data buffer, its size in bytes, and user data.
 */
using System;

namespace LanteRel.SDKDef
{
    public delegate void HKSerialDataCallBack(IntPtr data, int dataSize, IntPtr userData);
}
