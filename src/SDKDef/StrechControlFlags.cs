/*
 * Bit flags naming stretch settings, combinable with OR.
 */
using System;

namespace LanteRel.SDKDef
{
    [Flags]
    public enum StrechControlFlags
    {
        SCF_StrechType = 0x1,
        SCF_Gain = 0x8,
        SCF_PHEStream = 0x20,
        SCF_DDELevel = 0x40,
        SCF_ColorTemp = 0x80,
        SCF_ManEnable = 0x100,
        SCF_ManTemp0 = 0x200,
        SCF_ManTemp1 = 0x400,
        SCF_CK = 0x10000,
        SCF_HW = 0x20000,
        /// <summary>
        /// ORs nine flags, all except SCF_PHEStream, giving 0x307C9.
        /// </summary>
        SCF_Frame = SCF_StrechType | SCF_Gain | SCF_DDELevel | SCF_ColorTemp | SCF_ManEnable | SCF_ManTemp0 | SCF_ManTemp1 |
                     SCF_CK | SCF_HW,
        SCF_All = 0xffffff
    }
}
