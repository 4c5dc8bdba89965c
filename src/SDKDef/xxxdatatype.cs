/*
 * Int data kinds starting at 2: temp 2, video 3, video_rtsp 4, video_mix 5.
 */
namespace LanteRel.SDKDef
{
    public enum xxxdatatype : int
    {
        temp = 2,
        video,
        video_rtsp,
        video_mix
    }
}
