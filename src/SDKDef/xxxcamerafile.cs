/*
 * Int-backed file kinds, bin = 0 through gaowen = 11, in declaration order.
 */
namespace LanteRel.SDKDef
{
    public enum xxxcamerafile : int
    {
        bin,
        cali,
        com,
        log,
        cali2,
        cali3,
        bad,
        c2m,
        c2m2,
        cust,
        cust2,
        gaowen,
    }
}
