/*
 * Discovery result entry: camera info, IP, and pNext pointing onward.
 */
using System;

namespace LanteRel.SDKDef
{
    public struct DiscoverCameraResp2
    {
        public CameraBasicInfo BasicInfo;
        public uint CameraIp;
        public IntPtr pNext;
    }
}
