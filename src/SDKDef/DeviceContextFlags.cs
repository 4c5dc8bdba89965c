/*
 * Bit flags for IR and VIS states: IR uses 1, 2, 4 and VIS uses 256, 512, 1024; combined members
 * are ORs, e.g. 3 = IR Login|Preview.
 */
using System;

namespace LanteRel.SDKDef
{
    [Flags]
    public enum DeviceContextFlags
    {
        DeviceContextFlags_IR_Login = 1,
        DeviceContextFlags_IR_Preview = 2,
        DeviceContextFlags_IR_Record = 4,
        DeviceContextFlags_VIS_Login = 256,
        DeviceContextFlags_VIS_Preview = 512,
        DeviceContextFlags_VIS_Record = 1024,
        DeviceContextFlags_IR_Login_Preview = 3,
        DeviceContextFlags_VIS_Login_Preview = 768,
        DeviceContextFlags_IR_Preview_Record = 6,
        DeviceContextFlags_VIS_Preview_Record = 1536,
    }
}
