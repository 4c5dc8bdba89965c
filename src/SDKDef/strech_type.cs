/*
 * Byte stretch kinds numbered 1 (PHE) to 4 (HW); 0 names no member.
 */
namespace LanteRel.SDKDef
{
    public enum strech_type : byte
    {
        STRECH_TYPE_PHE = 1,
        STRECH_TYPE_LINEAR = 2,
        STRECH_TYPE_CK = 3,
        STRECH_TYPE_HW = 4,
    }
}
