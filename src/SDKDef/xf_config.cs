/*
 * An empty struct with no fields, so no data.
 */
namespace LanteRel.SDKDef
{
    public struct xf_config
    {
    }
}
