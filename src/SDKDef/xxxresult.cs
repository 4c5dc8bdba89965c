/*
 * Result values in native order: max and avg as floats, then the x and y of the maximum as
 * ushorts.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential)]
    public struct xxxresult
    {
        /// <summary>
        /// 单位: ℃
        /// </summary>
        public float max;
        public float avg;
        public ushort maxX;
        public ushort maxY;
    }
}
