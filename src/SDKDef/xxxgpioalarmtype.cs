/*
 * Byte alarm mode: manual = 0, auto = 1.
 */
namespace LanteRel.SDKDef
{
    public enum xxxgpioalarmtype : byte
    {
        manual,
        auto,
    }
}
