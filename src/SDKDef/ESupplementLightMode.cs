/*
 * Supplement light mode: close (0) or colorVuWhiteLight (1).
 */
namespace LanteRel.SDKDef
{
    public enum ESupplementLightMode
    {
        close = 0,
        colorVuWhiteLight = 1,
    }
}
