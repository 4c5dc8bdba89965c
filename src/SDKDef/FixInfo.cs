/*
 * A struct without fields; it holds no data.
 */
namespace LanteRel.SDKDef
{
    public struct FixInfo
    {
    }
}
