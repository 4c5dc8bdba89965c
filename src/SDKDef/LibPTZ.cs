/*
 * Native entry points of LibPTZ.dll, all cdecl, for a PTZ device: SDK setup and teardown, a device
 * handle, presets, login, pan/tilt/zoom moves and position, IR and VIS frame saving, preview,
 * recording and voice talk. Device_Create yields an IntPtr that every later device call takes, as
 * the context argument or, for Device_Free, by reference. The two constants fix the byte sizes of
 * the Preset and PresetConfig layouts. Most calls return an int code defined by the native side,
 * and plain string arguments go out as ANSI, the DllImport default.
 */
using System;
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public static class LibPTZ
    {
        /// <summary>
        /// Number of preset slots; times Preset_Size it gives the PresetConfig byte size, 500 × 96
        /// = 48000.
        /// </summary>
        public const int PresetConfig_PresetCountMax = 500;
        /// <summary>
        /// Byte size of one marshalled Preset: a 64-byte name plus three 4-byte ints make 76,
        /// padded up to 96.
        /// </summary>
        public const int Preset_Size = 96;

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_InitSDK();

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Device_FreeSDK();

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Device_Create();

        /// <summary>
        /// The handle goes by reference, so the native side receives the address of the caller's
        /// variable rather than a copy of the pointer.
        /// </summary>
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Device_Free(ref IntPtr pp);

        /// <summary>
        /// config is by reference, so the native side can write a pointer back into the caller's
        /// variable; fn goes out as an ANSI string.
        /// </summary>
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_PresetOpenConfig(IntPtr context, string fn, ref IntPtr config);

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Device_PresetCloseConfig(IntPtr context);

        /// <summary>
        /// The Preset goes by pointer in its fixed 96-byte layout, next to the slot number
        /// presetId.
        /// </summary>
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_PresetSave(IntPtr context, ref Preset preset, int presetId);

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_PresetGoto(IntPtr context, int presetId);

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_SetDeviceConfig(IntPtr context, ref DeviceConfig config);

        // 鐧诲綍
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_Login(IntPtr context);

        // 閫€鍑虹櫥褰?
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_Logout(IntPtr context);

        /// <summary>
        /// act and arg go through as plain ints; Device_PTZControlStop takes the same pair.
        /// </summary>
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_PTZControlStart(IntPtr context, int act, int arg);

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_PTZControlStop(IntPtr context, int act, int arg);

        /// <summary>
        /// w goes in by value and r by reference, so the native side can write a value back into r.
        /// </summary>
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_PTZW4R4(IntPtr context, int w, ref int r);

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_SetPTZ(IntPtr context, int pan, int tilt, int zoom);

        /// <summary>
        /// pan, tilt and zoom are all ref ints, letting the native side write the three positions
        /// into the caller's variables.
        /// </summary>
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_GetPTZ(IntPtr context, ref int pan, ref int tilt, ref int zoom);
        
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_IRSetImageConfig(IntPtr context, ref ImageConfig config);

        // 鎸夊浘鐗囬厤缃繚瀛樺浘鍍?
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_IRSaveFrame(IntPtr context, string fn);

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_IRSendControl(IntPtr context, ref Ctl ctl);

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_IRSendControlX(IntPtr context, ref CtlX ctl);

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_VISSaveFrame(IntPtr context, string fn);

        // 寮€濮媬.264棰勮, 浣跨敤Client鍒宧Wnd鐗堟湰
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_StartPreview(IntPtr context, ref DevicePreviewInfo previewInfo);

        
        // 鍋滄棰勮
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_StopPreview(IntPtr context);

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_BeginSave(IntPtr context, string fn, int ft);

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_EndSave(IntPtr context);

        // 瀹炴椂瀵硅璇濆姛鑳姐€?
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_VISVoiceTalkStart(IntPtr context);

        /// <summary>
        /// volumn passes through unchecked; any range limits live in the native library.
        /// </summary>
        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_VISVoiceTalkSetVolumn(IntPtr context, int volumn);

        [DllImport("LibPTZ.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Device_VISVoiceTalkStop(IntPtr context);
    }
}
