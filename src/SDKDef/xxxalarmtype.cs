/*
 * Byte alarm kinds: none = 0, then max through maxmid as 1 to 5.
 */
namespace LanteRel.SDKDef
{
    public enum xxxalarmtype : byte
    {
        none,
        max, min, mid, exmid, maxmid,
    }
}
