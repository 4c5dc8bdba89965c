/*
 * Sequential native frame header; ShellTemp counts thousandths of a degree, so 25000 is 25 ℃.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential)]
    public struct H264FrameHeaderV2
    {
        /// <summary>
        /// 单位: 0.001℃, <seealso cref="DataFrameHeader.ShellTemp"/>
        /// </summary>
        public int ShellTemp;
    }
}
