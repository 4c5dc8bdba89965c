/*
 * An empty struct: no fields, so no data travels in it.
 */
namespace LanteRel.SDKDef
{
    public struct DataFrame
    {
    }
}
