/*
 * Flip choices valued 0 to 3 in declaration order.
 */
namespace LanteRel.SDKDef
{
    public enum MixFlip
    {
        Flip_NN,
        Flip_XN,
        Flip_NY,
        Flip_XY
    }
}
