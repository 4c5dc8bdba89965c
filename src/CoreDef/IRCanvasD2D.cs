/*
 * Holds the state that IRCanvas and its drawing items share for one thermal frame size: the Bgr32
 * WriteableBitmap and its copy parameters, output and display sizes, the current frame pointers,
 * and the unmanaged buffer and RenderTargetBitmap used for snapshots. Init rebuilds all of it when
 * the data size changes. C2D and D2C convert between canvas points and data pixel coordinates
 * through Scale.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LanteRel.CoreDef
{
    using LanteRel.ResourceDef;
    using LanteRel.SDKDef;

    // 热像图像共享数据
    public class IRCanvasD2D : IDisposable
    {
        public int DataWidth;
        public int DataHeight;
        public int DataPixels;
        /// <summary>
        /// Largest valid column and row index, used by C2D to clamp.
        /// </summary>
        public ushort DataXMax;
        public ushort DataYMax;

        public WriteableBitmap wbImage;
        public Int32Rect wbSrcRect;
        public int wbBufferSize;
        public int wbStride;

        // 输出大小
        public int OutputWidth;
        public int OutputHeight;

        // 显示大小
        public Rect RectImage;

        public double Scale;

        // 数据区指针
        public IntPtr PtrDfh;
        public IntPtr PtrDfd;
        public IntPtr PtrBfd;

        // 存储缓冲区指针
        public IntPtr saveBuffer;
        public int saveCoverSize; // 缓冲区大小
        public RenderTargetBitmap saveRtb;  // 当前画面

        public IRCanvasD2D()
        {
        }

        ~IRCanvasD2D()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (saveBuffer == IntPtr.Zero)
                return;

            Win32Helper.free(saveBuffer);
            saveBuffer = IntPtr.Zero;
        }

        // 按数据区重建
        public void Init(int dataWidth, int dataHeight) 
        {
            // Unchanged sizes keep the existing bitmap and buffer.
            if (DataWidth == dataWidth && DataHeight == dataHeight)
                return;
            // The old buffer is freed before the new size is allocated.
            if (saveBuffer != IntPtr.Zero)
            {
                Win32Helper.free(saveBuffer);
                saveBuffer = IntPtr.Zero;
            }

            DataWidth = dataWidth;
            DataHeight = dataHeight;
            DataPixels = dataWidth * dataHeight;
            DataXMax = (ushort)(dataWidth - 1);
            DataYMax = (ushort)(dataHeight - 1);

            wbImage = new WriteableBitmap(dataWidth, dataHeight, 96, 96, PixelFormats.Bgr32, null);

            wbSrcRect = new Int32Rect(0, 0, dataWidth, dataHeight);
            // Bgr32 uses 4 bytes per pixel for both the whole buffer and each row.
            wbBufferSize = DataPixels * 4;
            wbStride = dataWidth * 4;

            // Output equals data size and Scale is 1.0, so canvas points map one to one onto data
            // pixels.
            int outputWidth = dataWidth;
            int outputHeight = dataHeight;
            int count = outputWidth * outputHeight;

            OutputWidth = outputWidth;
            OutputHeight = outputHeight;

            Scale = 1.0;
            RectImage.X = 0;
            RectImage.Y = 0;
            RectImage.Width = outputWidth;
            RectImage.Height = outputHeight;

            saveRtb = new RenderTargetBitmap(outputWidth, outputHeight, 96, 96, PixelFormats.Pbgra32);

            // Sized as output pixels times 4, the size of a raw Pbgra32 frame, e.g. 640×512 gives
            // 1,310,720 bytes; each encoded JPEG must fit in it.
            saveCoverSize = count * 4;
            saveBuffer = Win32Helper.calloc(1, (uint)saveCoverSize);
            // An allocation failure is only logged; saveBuffer stays zero and SaveFrame then
            // returns -7.
            if (saveBuffer == IntPtr.Zero)
            {
                LogUtil.Error("no mem");
            }
        }

        #region 工具
        /// <summary>
        /// Clamps the point in place to the image rectangle, divides by Scale and clamps to the
        /// last index; with Scale 1 and width 640, an X of 640 becomes 639.
        /// </summary>
        public void C2D(ref ushort x, ref ushort y, ref Point p) 
        {
            if (p.X < 0)
                p.X = 0;
            else if (p.X > RectImage.Right)
                p.X = RectImage.Right;

            // Convert.ToUInt16 rounds to nearest with ties to even, so 12.5 becomes 12 and 13.5
            // becomes 14.
            x = Convert.ToUInt16(p.X / Scale);
            if (x > DataXMax)
                x = DataXMax;

            if (p.Y < 0)
                p.Y = 0;
            else if (p.Y > RectImage.Bottom)
                p.Y = RectImage.Bottom;

            y= Convert.ToUInt16(p.Y / Scale);
            if (y > DataYMax)
                y = DataYMax;
        }

        /// <summary>
        /// The inverse of C2D without any clamping: a data pixel times Scale gives its canvas
        /// point.
        /// </summary>
        public void D2C(ushort x, ushort y, ref Point p)
        {
            p.X = x * Scale;
            p.Y = y * Scale;
        }
        #endregion
    }
}
