using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <seealso cref="QuarerenAlg.DLL.p8_get_camera_output_info"/>
    /// <seealso cref="QuarerenAlg.DLL.p8_set_camera_output_info"/>
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    public struct CameraOutputInfo
    {

        /// <summary>
        /// 00表示表示只有可见光; 01表示只有红外图像; 10表示双通道融合(不是红外+接口输入); 11未定义模式(等同01, 只输出红外)
        /// </summary>
        public byte MixMode;

        /// <summary>
        /// 融合比例值
        /// </summary>
        public byte MixRatio;

        public ushort CropX;

        public ushort CropY;
        public ushort CropWidth;
        public ushort CropHeight;

        /// <summary>
        /// bit0~1: 色板: 0常规(灰度), 1白热, 2黑热
        /// bit7: 仅D8.IR入参控制图像模式: 0-180度  1-小视场
        /// </summary>
        public byte StrechType;

        /// <summary>
        /// DDE强度(高级->图像增强)
        /// </summary>
        public byte DDELevel;

        /// <summary>
        /// 红外增益, 从0.0到3.99以0.01的增量取值
        /// </summary>
        public float Gain;

        /// <summary>
        /// NT额外偏移值
        /// </summary>
        public short man_temp0;
        /// <summary>
        /// DB额外偏移值
        /// </summary>
        public short man_temp1;
        /// <summary>
        /// 配置标志
        /// </summary>
        public byte man_enable;
        /// <summary>
        /// 填充
        /// </summary>
        byte pad;

        /* speciral features 特色功能 */
        /// <summary>
        /// 色板类型
        /// </summary>
        public byte PaletteType;
        private byte Contrast;
        private byte Brightness;
        public byte EnableHdmi;
        public ushort H264_GopSize;
        public uint H264_Bitrate;
        public byte FlipIR; //镜像
        public byte FlipVIS; //镜像
        public ushort XStartVIS;
        public ushort YStartVIS;
        /// <summary> UI小窗显示掩码 低字节为 UI索引号 高字节为 显示使能
        /// </summary>
        public ushort XuiDisplayFlags;

        [MarshalAs (UnmanagedType.ByValArray, SizeConst = 8)]
        byte[] reserved;
    }
}
