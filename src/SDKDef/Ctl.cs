/*
 * Device control command in a 10-byte explicit layout: the 16-bit Type at offset 0 says which
 * payload at offset 2 is meaningful.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <summary>
    /// 控制指令结构
    /// </summary>
    /// <seealso cref="GpioAlarm"/>
    /// <seealso cref="CtlType"/>
    [StructLayout(LayoutKind.Explicit, Size = 10)]
    public struct Ctl
    {
        [FieldOffset(0)]
        public CtlType Type;

        /// <summary>
        /// Every payload starts at offset 2, so all of them share the same bytes; setting one
        /// overwrites the others, and only the one matching Type should be filled.
        /// </summary>
        [FieldOffset(2)]
        public byte ShutterState;
        [FieldOffset(2)]
        public byte DataType;
        /// <summary>
        /// FocusDelta and ZoomDelta are 16-bit and cover bytes 2-3; the byte fields cover byte 2
        /// only.
        /// </summary>
        [FieldOffset(2)]
        public short FocusDelta;
        [FieldOffset(2)]
        public xxxfocusrect FocusRect;
        [FieldOffset(2)]
        public GpioAlarm Alarm;

        [FieldOffset(2)]
        public byte DisableFFC; //DisableFFC 0不禁止FFC(其他值都等同1)
        /// <summary>
        /// 聚焦类型
        /// </summary>
        [FieldOffset(2)]
        public byte FocusType;

        /// <summary>
        /// zoom设为“手动模式”(CtlType_ZoomType)时有效
        /// </summary>
        [FieldOffset(2)]
        public short ZoomDelta;
        /// <summary>
        /// zoom类型
        /// </summary>
        [FieldOffset(2)]
        public byte ZoomType;
    }

    /// <summary>
    /// Command codes are UInt16 to match Type's two bytes; they run 0-4 and then 32-40.
    /// </summary>
    public enum CtlType : UInt16
    {
        CtlType_Debug = 0,
        CtlType_ChangeDataType = 1,
        CtlType_MoveShutter = 2,
        CtlType_StoreFactory = 3,
        CtlType_RestartCamera = 4,

        CtlType_ManualFFC = 32, CtlType_RestoreFactory = 33, CtlType_FocusManual = 34, CtlType_FocusAuto = 35, CtlType_SetAlarm = 36, CtlType_DisableFFC = 37, CtlType_FocusManual2 = 38, CtlType_ZoomType = 39, CtlType_ZoomDelta = 40,
    }
}
