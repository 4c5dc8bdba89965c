/*
 * Declares no fields, so it holds no data.
 */
namespace LanteRel.SDKDef
{
    public struct MeasureTemplateResult
    {
    }
}
