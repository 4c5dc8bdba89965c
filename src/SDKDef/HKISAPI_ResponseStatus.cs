/*
 * ANSI layout of a failure response: requestURL in 128 bytes, numeric statusCode, and statusString
 * and subStatusCode in 64-byte inline strings.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <summary> failure resp header
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct HKISAPI_ResponseStatus
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string requestURL;
        public int statusCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string statusString;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string subStatusCode;
    }
}
