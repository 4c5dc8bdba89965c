using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 96)]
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

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Size = 48000)]
    public struct PresetConfig
    {
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 500)]
        public Preset[] presetArray;
    }
}
