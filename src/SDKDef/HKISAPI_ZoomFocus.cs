/*
 * Zoom and focus positions as two int fields.
 */
namespace LanteRel.SDKDef
{
    /// <seealso cref="HKISAPI_LensHelper"/>
    public struct HKISAPI_ZoomFocus
    {
        public int pqrsZoom;
        public int mnstFocus;
    }
}
