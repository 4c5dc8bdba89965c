using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LanteRel.SDKDef
{
    /// <summary>
    /// VIS camera library
    /// </summary>
    public static class LibHK
    {
        private const int ConstDiscoverBufferSize = 4096;

        /// <summary>
        /// Writes the paths of the cameras found, one a line, into buffer; returns the bytes
        /// written, or a negative error code.
        /// </summary>
        [DllImport("LibHK.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int HK_DiscoverDevices(byte[] buffer, int bufferSize);

        public static string[] DiscoverDevices()
        {
            var buffer = new byte[ConstDiscoverBufferSize];
            int size = HK_DiscoverDevices(buffer, buffer.Length);
            if (size <= 0)
                return new string[0];
            return Encoding.UTF8.GetString(buffer, 0, Math.Min(size, buffer.Length))
                .Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
