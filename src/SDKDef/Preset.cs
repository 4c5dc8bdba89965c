/*
 * Fixed-size ANSI layouts for one preset and for a table of 500 presets, both sized from LibPTZ
 * constants.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <summary>
    /// Size pads the 76 bytes of fields, a 64-byte name plus three ints, up to 96.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = LibPTZ.Preset_Size)]
    public struct Preset
    {
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string name;

        /// int
        public int pan;

        /// int
        public int tilt;

        /// int
        public int zoom;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = LibPTZ.PresetConfig_PresetCountMax * LibPTZ.Preset_Size)]
    public struct PresetConfig
    {
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = LibPTZ.PresetConfig_PresetCountMax)]
        public Preset[] presetArray;
    }
}
