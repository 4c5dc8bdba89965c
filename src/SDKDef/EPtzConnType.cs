/*
 * PTZ connection type, IR (0) or VIS (1), with no none value.
 */
namespace LanteRel.SDKDef
{
    public enum EPtzConnType
    {
        EPtzConnType_IR = 0,
        EPtzConnType_VIS = 1,
    }
}
