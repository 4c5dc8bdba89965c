/*
 * Byte-sized transforms, None = 0 through MirrorY = 5.
 */
namespace LanteRel.SDKDef
{
    public enum TransformType : byte
    {
        None,
        Rotate90,
        Rotate180,
        Rotate270,
        MirrorX,
        MirrorY,
    }
}
