/*
 * Display bits, each a distinct power of two from 0x1 to 0x20, so they combine with OR.
 */
namespace LanteRel.SDKDef
{
    public enum XuiDisplayFlags
    {
        XDF_Palette = 0x1,
        XDF_TrackHigh = 0x2,
        XDF_TrackLow = 0x4,
        XDF_NoGlobalMax = 0x8,
        XDF_NoGlobalMin = 0x10,
        XDF_NoLocalMeasures = 0x20,
    }
}
