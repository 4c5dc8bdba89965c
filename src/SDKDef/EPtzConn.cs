/*
 * PTZ connection choice: None, IR, VIS or VIS_ADV, numbered 0-3.
 */
namespace LanteRel.SDKDef
{
    public enum EPtzConn
    {
        None = 0,
        IR = 1,
        VIS = 2,
        VIS_ADV = 3,
    }
}
