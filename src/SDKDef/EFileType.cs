/*
 * File kinds mp4, stream and jpg, numbered 0 to 2.
 */
namespace LanteRel.SDKDef
{
    public enum EFileType
    {
        EFileType_mp4 = 0,
        EFileType_stream = 1,
        EFileType_jpg = 2,
    }
}
