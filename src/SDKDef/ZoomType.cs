/*
 * Byte zoom values equal to their factors 1, 2 and 4.
 */
namespace LanteRel.SDKDef
{
    public enum ZoomType : byte
    {
        Zoom_1 = 1,
        Zoom_2 = 2,
        Zoom_4 = 4
    }
}
