/*
 * Byte-sized color temperature classes, with None as 0.
 */
namespace LanteRel.SDKDef
{
    public enum ColorTempType:byte
    {
        None=0,
        High=1,
        Low=2,
        Mid=3,
        ExMid=4
    }
}
