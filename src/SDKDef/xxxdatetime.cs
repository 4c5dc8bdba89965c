/*
 * Declares no fields and so carries no data.
 */
namespace LanteRel.SDKDef
{
    public struct xxxdatetime
    {
    }
}
