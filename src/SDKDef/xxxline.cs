/*
 * Two points (x0, y0) and (x1, y1) plus a radius, five ushorts in 10 bytes.
 */
namespace LanteRel.SDKDef
{
    public struct xxxline
    {
        /// uint16_t
        public ushort x0;

        /// uint16_t
        public ushort y0;

        /// uint16_t
        public ushort x1;

        /// uint16_t
        public ushort y1;

        /// uint16_t
        public ushort radius;
    }
}
