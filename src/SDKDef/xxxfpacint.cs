/*
 * Byte values fpacint_0 to fpacint_7, each equal to its digit.
 */
namespace LanteRel.SDKDef
{
    public enum xxxfpacint : byte
    {
        fpacint_0,
        fpacint_1,
        fpacint_2,
        fpacint_3,
        fpacint_4,
        fpacint_5,
        fpacint_6,
        fpacint_7
    }
}
