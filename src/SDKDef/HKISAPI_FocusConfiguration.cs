/*
 * Focus configuration: focusStyle as a 32-byte inline string and a focusLimited integer.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <summary> POST
    /// </summary>
    /// <seealso cref="HKISAPI_LensHelper"/>
    public struct HKISAPI_FocusConfiguration
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string focusStyle;
        public int focusLimited;
    }
}
