/*
 * A struct that declares no fields and carries no data.
 */
namespace LanteRel.SDKDef
{
    public struct MeasureTemplate
    {
    }
}
