/*
 * Brightness regulation mode for mixed light: auto 0, manual 1.
 */
namespace LanteRel.SDKDef
{
    public enum EMixedLightBrightnessRegulatMode
    {
        auto = 0,
        manual = 1,
    }
}
