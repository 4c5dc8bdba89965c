/*
 * Shared drawing resources for canvases: a typeface, a font size, a white text brush, a
 * half-transparent black backing brush and a red pen, plus a cross-mark helper. The brush and pen
 * built here are frozen, which makes them read-only and usable from any thread.
 */
using System.Windows;
using System.Windows.Media;

namespace LanteRel.CoreDef
{
    // 画布共用的字体, 画刷, 画笔
    public static class CanvasStatic
    {
        public static readonly Typeface TextTypeface = new Typeface("楷体");

        public const double TextFontSize1 = 14.0;

        public static readonly Brush BrushTextFg = Brushes.White;

        public static readonly Brush BrushTextBk = freeze(new SolidColorBrush(Color.FromArgb(128, 0, 0, 0)));

        public static readonly Pen PenRed = freeze(new Pen(Brushes.Red, 1.0));

        /// <summary>
        /// Arm half-length: a mark at (10,10) spans 4 to 16 on each axis.
        /// </summary>
        private const double ConstTrackSize = 6;

        /// <summary>
        /// Draws a cross mark centred on the point.
        /// </summary>
        public static void DrawTrack(DrawingContext dc, Point p, Pen pen)
        {
            dc.DrawLine(pen, new Point(p.X - ConstTrackSize, p.Y), new Point(p.X + ConstTrackSize, p.Y));
            dc.DrawLine(pen, new Point(p.X, p.Y - ConstTrackSize), new Point(p.X, p.Y + ConstTrackSize));
        }

        private static T freeze<T>(T f) where T : Freezable
        {
            f.Freeze();
            return f;
        }
    }
}
