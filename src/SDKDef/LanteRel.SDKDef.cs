/*
 * Declares the enumerations and plain value structs that describe measurements, media files,
 * palettes, serial port settings, text positions, points, rectangles and pan/tilt/zoom commands.
 * The enums mostly use a byte as their underlying type, and two structs carry marshalling
 * attributes that fix their unmanaged size.
 */
namespace LanteRel.SDKDef {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each member is a distinct bit, so values combine with bitwise OR; for example, track_max |
    /// plot_avg is 33.
    /// </summary>
    [Flags()]
    public enum xxxmeasureflags : byte {

        track_max = 1,

        track_min = 2,

        plot_max = 8,

        plot_min = 16,

        plot_avg = 32,
    }

    public enum xxxmeasuretype : byte {

        point = 0,

        line = 1,

        rectangle = 2,

        ellipse = 3,

        polyline = 4,

        polygon = 5,
    }

    public enum xxxmediafile : int {

        bmpx = 0,

        pngx = 1,

        stream = 2,

        mp4 = 3,

        jpgx = 4,
    }

    public enum xxxpalette : byte {

        Autumn = 0,

        BlackHot = 1,

        GlowBow = 2,

        HighContrast = 3,

        HotMetal = 4,

        IronBow = 5,

        Jet = 6,

        RainBow = 7,

        RedSaturation = 8,

        WhiteHot = 9,

        Winter = 10,

        IronBow2 = 11,
    }

    public struct xxxpoint {

        public ushort x;

        public ushort y;

        public ushort radius;
    }

    /// <summary>
    /// With sequential layout, act and arg fill bytes 0 and 1, and pad fills bytes 2 and 3. That
    /// puts pan at offset 4 and tilt and zoom at 8 and 12, which totals the declared 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    public struct xxxptzcmd {

        public byte act;

        public byte arg;

        private short pad;

        public int pan;

        public int tilt;

        public int zoom;
    }

    public struct xxxrectangle {

        public ushort xmin;

        public ushort ymin;

        public ushort xmax;

        public ushort ymax;
    }

    /// <summary>
    /// When marshalled, data is laid out as an inline 31-byte array right after the size byte, so
    /// the struct takes 32 bytes.
    /// </summary>
    public struct xxxserialportdata {

        public byte size;

        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst=31)]
        public byte[] data;
    }

    /// <summary>
    /// Members hold indexes, not rates; for example, baudrate_9600 is stored as 2.
    /// </summary>
    public enum xxxspbaudrate : byte {

        baudrate_2400 = 0,

        baudrate_4800 = 1,

        baudrate_9600 = 2,

        baudrate_19200 = 3,

        baudrate_38400 = 4,

        baudrate_57600 = 5,

        baudrate_115200 = 6,
    }

    public enum xxxspdatabits : byte {

        databits_5 = 5,

        databits_6 = 6,

        databits_7 = 7,

        databits_8 = 8,
    }

    public enum xxxspparity : byte {

        none = 0,

        odd = 1,

        even = 2,
    }

    /// <summary>
    /// stopbits_2 is stored as 1, whereas in xxxspdatabits each value equals its bit count.
    /// </summary>
    public enum xxxspstopbits : byte {

        stopbits_1 = 0,

        stopbits_2 = 1,
    }

    public enum xxxspusage : byte {

        custom = 0,

        pelcod = 1,

        pelcop = 2,
    }

    public enum xxxtextpos : byte {

        RightBottom = 0,

        RightTop = 1,

        LeftBottom = 2,

        LeftTop = 3,
    }
}
