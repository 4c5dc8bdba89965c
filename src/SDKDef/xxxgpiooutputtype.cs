/*
 * Byte output states: close = 0, open = 1.
 */
namespace LanteRel.SDKDef
{
    public enum xxxgpiooutputtype : byte
    {
        close, open
    }
}
