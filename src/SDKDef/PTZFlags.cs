/*
 * Bit flags pan 1, tilt 2, zoom 4; All is 7, their union.
 */
using System;

namespace LanteRel.SDKDef
{
    [Flags]
    public enum PTZFlags
    {
        PTZFlags_Pan = 1,
        PTZFlags_Tilt = 2,
        PTZFlags_Zoom = 4,
        PTZFlags_All = 7
    }
}
