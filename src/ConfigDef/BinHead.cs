using System.Runtime.InteropServices;

namespace LanteRel.ConfigDef
{
    /// <summary>
    /// Head part of LanteRel.bin; ConfigService resets the file when FileVersion differs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct BinHead
    {
        public int FileVersion;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string Data_SaveDir;

        public bool IR_TempStream;

        public void Reset()
        {
            FileVersion = ConfigService.ConstBinHead_FileVersion;
            Data_SaveDir = AppStatic.Exe + "/Data";
            IR_TempStream = true;
        }
    }
}
