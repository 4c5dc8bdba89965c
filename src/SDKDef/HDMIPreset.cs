/*
 * HDMI output presets stored as a byte, named by resolution.
 */
namespace LanteRel.SDKDef
{
    public enum HDMIPreset : byte
    {
        HDMIPreset_720x576 = 0,
        HDMIPreset_1280x720 = 1,
        HDMIPreset_1280x720_960x720 = 2,
    }
}
