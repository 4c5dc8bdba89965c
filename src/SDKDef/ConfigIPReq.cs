/*
 * Pairs a camera id, as a 32-byte inline string, with the network settings for
 * discover_camera_set_ip.
 */
using System.Runtime.InteropServices;

namespace LanteRel.SDKDef
{
    /// <seealso cref="LanteRel.SDKDef.DLL.discover_camera_set_ip"/>
    public struct ConfigIPReq
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string CameraId;

        public CameraNetworkInfo NetworkInfo;
    }
}
