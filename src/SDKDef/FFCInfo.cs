using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <summary>
    /// FFC相关属性
    /// </summary>
    /// <seealso cref="QuarerenAlg.DLL.p8_get_ffc_config"/>
    /// <seealso cref="QuarerenAlg.DLL.p8_set_ffc_config"/>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public struct FFCInfo
    {
        public byte frames_skipped_after_close;
        public byte frames_accumlated_when_closed;
        public byte frames_skipped_after_open;
        /// <summary>
        /// <para>nst enable</para>
        /// </summary>
        public byte nst_enable;

        /// <summary>
        /// 时间间隔
        /// </summary>
        public ushort time_interval;

        /// <summary>
        /// 温度间隔
        /// </summary>
        public ushort temp_interval;

        public sbyte af_rebound;

        public byte fpa_shutter;
        public short nst_delta;
    }
}
