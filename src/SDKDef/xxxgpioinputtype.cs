/*
 * Byte input kinds: none = 0, check = 1, capture = 2.
 */
namespace LanteRel.SDKDef
{
    public enum xxxgpioinputtype : byte
    {
        none, check, capture,
    }
}
