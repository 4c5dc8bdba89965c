/*
 * Extended control message in a 68-byte explicit layout: the 32-bit CtlXType at offset 0 picks the
 * command, and one overlapping payload from offset 4 carries its data, so only the member matching
 * Type is meaningful.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <seealso cref="ResXfConfigModel.UploadTo" />
    /// <seealso cref="QuarerenAlg.DLL.p8_set_ext_control" />
    [StructLayout(LayoutKind.Explicit, Size = 68)]
    public struct CtlX
    {
        [FieldOffset(0)]
        public CtlXType Type;
        /// <summary>
        /// Error shares offset 4 with every payload, so it occupies the first four bytes of
        /// whichever payload is in use.
        /// </summary>
        [FieldOffset(4)]
        public Int32 Error;
        [FieldOffset(4)]
        public xxxdatetime Time;
        /// <summary>
        /// <seealso cref="SDKDef.GearLevel"/>
        /// </summary>
        [FieldOffset(4)]
        public Int32 GearLevel;
        [FieldOffset(4)]
        public xxxfocusrect FocusRect;

        [FieldOffset(4)]
        public xf_config XfConfig;
        [FieldOffset(4)]
        public Int32 XfMove;
        /// <summary>
        /// 指定速度微调类型
        /// </summary>
        [FieldOffset(4)]
        public Int32 XfCurType;

        [FieldOffset(4)]
        public xxxgpiooutput GpioOutput;
        /// <summary>
        /// The two Int16 values sit side by side at offsets 4 and 6, so unlike the other members
        /// they can both be set at once.
        /// </summary>
        [FieldOffset(4)]
        public Int16 OemWELLATIX_Wendu;
        [FieldOffset(6)]
        public Int16 OemWELLATIX_Shidu;

        [FieldOffset(4)]
        public ExtBbConfig BbConfig;

        [FieldOffset(4)]
        public xxxptzcmd PtzCmd;
    }

    /// <summary> 拓展指令
    /// </summary>
    public enum CtlXType : Int32
    {
        /// <summary> 获取时间
        /// </summary>
        CtlXType_GetTime = 0,
        /// <summary> 设置时间
        /// </summary>
        CtlXType_SetTime = 1,

        /// <summary> 获取速度档位
        /// </summary>
        /// <seealso cref="CtlXType_SetGear"/>
        CtlXType_GetGear = 2,
        /// <summary> 设置速度档位
        /// </summary>
        CtlXType_SetGear = 3,

        CtlXType_AutoFocus = 4,

        CtlXType_XfGetConfig = 5,
        /// <summary>
        /// XF
        /// </summary>
        CtlXType_XfSetConfig = 6,
        CtlXType_XfGetCur = 7,
        CtlXType_XfMove = 8,
        CtlXType_XfReset = 9,
        CtlXType_XfCheckDelta = 10,

        /// <summary> 拓展黑体配置
        /// </summary>
        CtlXType_GetExtBbConfig = 11,
        CtlXType_SetExtBbConfig = 12,
        CtlXType_SyncNTP = 13,

        CtlXType_ExecutePtz = 14,

        /// <summary>
        /// SetGpioOutput uses 128, apart from the 0-14 run of the other commands.
        /// </summary>
        CtlXType_SetGpioOutput = 128,
    }
}
