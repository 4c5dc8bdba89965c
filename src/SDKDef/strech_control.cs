/*
 * Stretch settings in native field order, so fields must not be reordered: type, gain, dde_level,
 * a manual switch with two temperatures, two colour-temperature limits, their type and two ARGB
 * colours.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential)]
    public struct strech_control
    {
        public strech_type strech_type;
        public float gain;
        public byte dde_level;
        public byte man_enable;
        /// <summary>
        /// 单位: 0.1℃
        /// </summary>
        public short man_temp0;
        public short man_temp1;
        public short ct_temp0;
        public short ct_temp1;
        public ColorTempType ct_type;
        /// <summary>
        /// ARGB, <seealso cref="QuarerenUtil.color2int"/>
        /// </summary>
        public int ct_color0;
        public int ct_color1;
    }
}
