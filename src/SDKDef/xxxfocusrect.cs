/*
 * Rectangle as 16-bit min and max corners, four ushorts in 8 bytes.
 */
namespace LanteRel.SDKDef
{
    public struct xxxfocusrect
    {
        /// uint16_t
        public ushort xmin;

        /// uint16_t
        public ushort ymin;

        /// uint16_t
        public ushort xmax;

        /// uint16_t
        public ushort ymax;
    }
}
