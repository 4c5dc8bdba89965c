/*
 * Declares no fields, so it carries no data.
 */
namespace LanteRel.SDKDef
{
    public struct CameraNetworkInfo
    {
    }
}
