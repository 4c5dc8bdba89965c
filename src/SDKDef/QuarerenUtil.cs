using System.Net;
using System.Windows.Media;

namespace LanteRel.SDKDef
{
    public static class QuarerenUtil
    {
        /// <summary>
        /// IPv4 address as the SDK holds it (network byte order) to "a.b.c.d".
        /// </summary>
        public static string uint2str(uint ip)
        {
            return new IPAddress(ip).ToString();
        }

        /// <summary>
        /// Color to ARGB, alpha in the high byte.
        /// </summary>
        public static int color2int(Color c)
        {
            return (c.A << 24) | (c.R << 16) | (c.G << 8) | c.B;
        }

        public static Color int2color(int v)
        {
            return Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
        }
    }
}
