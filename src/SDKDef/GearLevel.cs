/*
 * Speed gear: Auto at 0, then levels 1 to 3.
 */
namespace LanteRel.SDKDef
{
    public enum GearLevel
    {
        Auto = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
    }
}
