/*
 * A 32-byte ANSI camera id, then version and bte_count ints, for 40 bytes in sequential layout.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    public struct cust_file_header
    {
        /// char[32]
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string camera_id;

        /// int
        public int version;

        /// int
        public int bte_count;
    }
}
