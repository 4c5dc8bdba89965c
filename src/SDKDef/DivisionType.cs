/*
 * 16-bit division counts whose values equal their numbers: 1-5, 8 and 16.
 */
using System;

namespace LanteRel.SDKDef
{
    public enum DivisionType : UInt16
    {
        Division_1 = 1,
        Division_2 = 2,
        Division_3 = 3,
        Division_4 = 4,
        Division_5 = 5,
        Division_8 = 8,
        Division_16 = 16,
    }
}
