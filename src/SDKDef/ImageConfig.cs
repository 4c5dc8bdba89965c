/*
 * Image settings in native order: a palette byte and an embedded strech_control. Reset picks
 * IronBow and PHE stretch, gain 1, no colour-temperature type and manual limits 200 and 400.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ImageConfig
    {
        /// <seealso cref="xxxpalette"/>
        public byte palette_type;

        public strech_control sc;

        public void Reset()
        {
            palette_type = (byte)xxxpalette.IronBow;
            sc.strech_type = strech_type.STRECH_TYPE_PHE;
            sc.gain = 1.0f;
            sc.dde_level = 0;
            sc.man_enable = 0;
            sc.man_temp0 = 200;
            sc.man_temp1 = 400;
            sc.ct_type = ColorTempType.None;
            sc.ct_temp0 = 300;
            sc.ct_temp1 = 400;
            // unchecked because 0xFFFF0000 exceeds int.MaxValue; as ARGB it is opaque red, and
            // 0xFF0000FF opaque blue.
            sc.ct_color0 = unchecked((int)0xFFFF0000);
            sc.ct_color1 = unchecked((int)0xFF0000FF);
        }
    }
}
