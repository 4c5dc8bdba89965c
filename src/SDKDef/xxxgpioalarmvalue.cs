/*
 * Byte levels: low = 0, high = 1, ignore = 2.
 */
namespace LanteRel.SDKDef
{
    public enum xxxgpioalarmvalue : byte
    {
        low, high, ignore
    }
}
