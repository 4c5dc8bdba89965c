/*
 * A measurement type plus a 32-slot inline ushort array; a default instance has xydata null, so
 * build it with Create, which allocates all 32 slots.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    [StructLayout(LayoutKind.Sequential)]
    public struct xxxmeasure
    {
        public const int XYDataCount = 32;

        public xxxmeasuretype measuretype;

        /// <summary>
        /// point: x, y, radius
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = XYDataCount)]
        public ushort[] xydata;

        public static xxxmeasure Create()
        {
            return new xxxmeasure { xydata = new ushort[XYDataCount] };
        }
    }
}
