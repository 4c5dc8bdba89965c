using System.Linq;

namespace LanteRel.SDKDef
{
    public enum EStreamType
    {
        EStreamType_None = 0,

        /// <summary> raw data of temp frame
        /// </summary>
        EStreamType_Temp = 1,

        /// <summary> raw data of video frame
        /// </summary>
        EStreamType_Video = 2,

        /// <summary>
        /// <para> temp frame data or video frame data from RTSP stream</para>
        /// </summary>
        EStreamType_Rtsp = 3,
    }
}
