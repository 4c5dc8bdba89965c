/*
 * Draws a frame image and value labels on WPF drawing visuals. BaseCanvas hosts one DrawingVisual
 * through its own VisualCollection. Callers must call BeginUpdate(width, height) before
 * UpdateData(ptr), which copies a Bgr32 buffer into the WriteableBitmap held by BaseCanvasD2D and
 * redraws it. EndUpdate clears that state again. SaveFrame encodes either that bitmap or a render
 * of the whole canvas to JPEG in a preallocated unmanaged buffer, then writes it with C runtime
 * file calls. MouseItem and MainItem are separate visuals that ask QuarerenAlg for a result and
 * place a value label near a point inside the image.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using LanteRel.SDKDef;

namespace LanteRel.CoreDef
{
    /// <summary>
    /// Visual that shows the avg of a point measurement at a given position, one decimal, in a box
    /// beside that position.
    /// </summary>
    internal class MouseItem : DrawingVisual
    {
        private readonly IRCanvas _canvas;
        private readonly IRCanvasD2D _canvasD2D;

        public MouseItem (IRCanvas canvas, IRCanvasD2D canvasD2D)
        {
            this._canvas    = canvas;
            this._canvasD2D = canvasD2D;

            // The point measurement is built once; its first two xydata slots are handed to C2D by
            // reference on every UpdateData.
            _mo = xxxmeasure.Create();
            _mo.measuretype = xxxmeasuretype.point;
            _mo.xydata[2]   = 1;
        }

        private xxxmeasure _mo;
        private xxxresult _mr;

        /// <summary>
        /// Padding added to the text size while placing the box, then removed again, so 3 lies on
        /// each side.
        /// </summary>
        private const double ConstTextDelta = 6;
        private Rect _textRect;
        private Point _point;
        private FormattedText _ft;

        /// <summary>
        /// Opening and closing a render context with no drawing replaces the visual's content with
        /// nothing.
        /// </summary>
        public void ClearData ()
        {
            DrawingContext dc = this.RenderOpen();
            dc.Close();
        }

        public void UpdateData ()
        {
            // With no PtrDfh there is nothing to query, so the previous label is left as drawn.
            if (IntPtr.Zero == _canvasD2D.PtrDfh)
            {
                return;
            }

            // C2D gets the measurement's two coordinate slots and _point by reference before
            // mtGetResult reads _mo and fills _mr.
            _canvasD2D.C2D(ref _mo.xydata[0], ref _mo.xydata[1], ref _point);
            QuarerenAlg.mtGetResult(_canvasD2D.PtrDfh, _canvasD2D.PtrDfd, ref _mo, ref _mr);
            // F1 with invariant culture rounds to one decimal with a dot separator in any locale,
            // e.g. 36.47 becomes "36.5".
            _ft = new FormattedText(
                string.Format("{0:F1}", _mr.avg),
                CultureInfo.InvariantCulture,
                FlowDirection.LeftToRight,
                CanvasStatic.TextTypeface, CanvasStatic.TextFontSize1,
                CanvasStatic.BrushTextFg
            );

            // By default the padded box ends at the point (above-left). Example: point (10,50),
            // text 30x14 gives w=36, h=20, X=-26, Y=30.
            double w = _ft.Width + ConstTextDelta;
            double h = _ft.Height + ConstTextDelta;
            _textRect.X = _point.X - w;
            _textRect.Y = _point.Y - h;
            _textRect.Width = w;
            _textRect.Height = h;
            // True only when both axes would start off the top-left edges, that is, near the
            // corner.
            bool zero = _textRect.X < 0 && _textRect.Y < 0;
            // Each axis that would go negative starts at the point instead; in the example X
            // becomes 10 and Y stays 30.
            if (_textRect.X < 0)
            {
                _textRect.X = _point.X;
            }
            if (_textRect.Y < 0)
            {
                _textRect.Y = _point.Y;
            }
            // In the corner case the box would begin exactly on the point on both axes, so it is
            // moved 16 right and 16 down.
            if (zero)
            {
                _textRect.X += 16;
                _textRect.Y += 16;
            }

            // Insets by 3 and drops the 6 of padding, leaving a text-sized box; the example ends
            // at X=13, Y=33, 30x14.
            _textRect.X += 3;
            _textRect.Y += 3;
            _textRect.Width  -= ConstTextDelta;
            _textRect.Height -= ConstTextDelta;

            // The background is drawn first so the text sits on top; each RenderOpen replaces what
            // was drawn before.
            DrawingContext dc = RenderOpen();
            dc.DrawRectangle(CanvasStatic.BrushTextBk, null, _textRect);
            dc.DrawText(_ft, _textRect.Location);
            dc.Close();
        }

        /// <summary>
        /// The position is kept in _point, so later parameterless UpdateData calls redraw at the
        /// last position.
        /// </summary>
        public void UpdateData (ref Point position)
        {
            _point = position;
            UpdateData();
        }
    }

    /// <summary> 帧图像底图 (主区域图)
    /// </summary>
    internal class MainItem : DrawingVisual
    {
        private readonly IRCanvas _canvas;
        private readonly IRCanvasD2D _canvasD2D;

        public MainItem (IRCanvas canvas, IRCanvasD2D canvasD2D)
        {
            this._canvas    = canvas;
            this._canvasD2D = canvasD2D;
        }

        /// <summary>
        /// Gap between the marked point and its label.
        /// </summary>
        private const double ConstTextDelta = 6;

        private xxxresult _mr;
        private Rect _textRect;
        private Point _point;
        private FormattedText _ft;

        /// <summary>
        /// Gets a result from mtGetResult_GMO, maps maxX/maxY to canvas coordinates with D2C, and
        /// labels max near that point with a red track marker.
        /// </summary>
        private void drawInfo (DrawingContext dc)
        {
            QuarerenAlg.mtGetResult_GMO(_canvasD2D.PtrDfh, _canvasD2D.PtrDfd, ref _mr);
            _canvasD2D.D2C(_mr.maxX, _mr.maxY, ref _point);
            _ft = new FormattedText(
                string.Format("{0:F1}", _mr.max),
                CultureInfo.InvariantCulture,
                FlowDirection.LeftToRight,
                CanvasStatic.TextTypeface, CanvasStatic.TextFontSize1,
                CanvasStatic.BrushTextFg
            );

            double w = _ft.Width;
            double h = _ft.Height;

            double cw = _canvasD2D.RectImage.Width;
            double tx = _point.X + ConstTextDelta;
            // The label goes right of and below the point, and flips only at the right or bottom
            // edge. Example: width 640, X=630, w=25 gives tx=636, and 661>640, so tx=599.
            if (tx + w > cw)
            {
                tx = _point.X - ConstTextDelta - w;
            }

            double ch = _canvasD2D.RectImage.Height;
            double ty = _point.Y + ConstTextDelta;
            if (ty + h > ch)
            {
                ty = _point.Y - ConstTextDelta - h;
            }
            _textRect.X = tx;
            _textRect.Y = ty;
            _textRect.Width = w;
            _textRect.Height = h;

            // Background, then text, then the marker, so the marker is drawn over the label.
            dc.DrawRectangle(CanvasStatic.BrushTextBk, null, _textRect);
            dc.DrawText(_ft, _textRect.Location);

            CanvasStatic.DrawTrack(dc, _point, CanvasStatic.PenRed);
        }

        public void UpdateData ()
        {
            DrawingContext dc = RenderOpen();

            // The image is always drawn into RectImage; the max overlay is added only when PtrDfh
            // is set.
            dc.DrawImage(_canvasD2D.wbImage, _canvasD2D.RectImage);
            if (_canvasD2D.PtrDfh != IntPtr.Zero)
            {
                drawInfo(dc);
            }

            dc.Close();
        }
    }

    /// <summary>
    /// Canvas whose visual children are _visualList rather than the panel's default children. Its
    /// size follows the data size set in BeginUpdate.
    /// </summary>
    public class BaseCanvas : Canvas
    {
        /// <summary>
        /// Owns the bitmap, the geometry and the save buffers; it is created once per canvas and
        /// never replaced.
        /// </summary>
        protected readonly BaseCanvasD2D _D2D;

        protected readonly VisualCollection _visualList;
        protected readonly DrawingVisual    _dvMain;

        public BaseCanvas ()
        {
            _D2D = new BaseCanvasD2D();

            // Creating the collection with this canvas as parent attaches the added visuals to it.
            _visualList = new VisualCollection(this);
            _dvMain = new DrawingVisual();
            _visualList.Add(_dvMain);
        }

        /// <summary>
        /// Together with GetVisualChild, makes WPF render the visuals in _visualList.
        /// </summary>
        protected override int VisualChildrenCount { get { return _visualList.Count; } }

        protected override Visual GetVisualChild (int index) { return _visualList[index]; }

        /// <summary>
        /// Set by BeginUpdate and cleared by EndUpdate; UpdateData and SaveFrame return -7 while it
        /// is false.
        /// </summary>
        private bool _isInited;

        public bool IsInited { get { return _isInited; } }

        /// <summary> 绘制前的初始化
        /// </summary>
        /// <param name="width">传入数据的宽度, 等于width属性值</param>
        /// <param name="height">传入数据的高度, 等于height属性值</param>
        public int BeginUpdate (int width, int height)
        {
            // A second BeginUpdate without EndUpdate is refused and keeps the old size.
            if (_isInited)
            {
                return -7;
            }

            // Reallocation happens only on a size change. The canvas takes the output size, which
            // Init sets equal to the data size.
            if (_D2D.DataWidth != width || _D2D.DataHeight != height)
            {
                _D2D.Init(width, height);
                this.Width = _D2D.OutputWidth;
                this.Height = _D2D.OutputHeight;
            }

            _isInited = true;
            return 0;
        }

        /// <summary> 重置图形
        /// </summary>
        public void EndUpdate ()
        {
            if (false == _isInited)
            {
                return;
            }

            // Clearing PtrBfd makes SaveFrame return -7 until the next UpdateData; the bitmap and
            // buffers are kept for reuse.
            _isInited = false;
            _D2D.PtrBfd = IntPtr.Zero;
            DrawingContext dc = _dvMain.RenderOpen();
            dc.Close();
        }

        /// <summary>
        /// ptrBmp must hold at least DataWidth*DataHeight*4 bytes of Bgr32 rows, stride width*4,
        /// all of which are copied into wbImage.
        /// </summary>
        public int UpdateData (IntPtr ptrBmp)
        {
            if (false == _isInited)
            {
                return -7;
            }

            // Only the pointer is stored; SaveFrame checks that it is non-zero but encodes the
            // pixels already in wbImage.
            _D2D.PtrBfd = ptrBmp;
            _D2D.wbImage.WritePixels(_D2D.wbSrcRect, _D2D.PtrBfd, _D2D.wbBufferSize, _D2D.wbStride);

            DrawingContext dc = _dvMain.RenderOpen();
            dc.DrawImage(_D2D.wbImage, _D2D.RectImage);

            dc.Close();
            return 0;
        }

        /// <summary> 将BMP图像另存为JPEG
        /// </summary>
        /// <returns>0: OK</returns>
        public unsafe int SaveFrame (string filename, bool withOverlay)
        {
            // Needs BeginUpdate, an UpdateData since then, and an allocated save buffer; otherwise
            // returns -7.
            if (_isInited && IntPtr.Zero != _D2D.PtrBfd && IntPtr.Zero != _D2D.saveBuffer)
            {
                uint ucount = 0;
                IntPtr fp;
                try {
                    JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                    // With overlay, the whole canvas with its visuals is rendered into the
                    // preallocated Pbgra32 bitmap; without it, only the frame bitmap is encoded.
                    if (withOverlay)
                    {
                        RenderTargetBitmap rtb = _D2D.saveRtb;

                        rtb.Render(this);

                        encoder.Frames.Add(BitmapFrame.Create(rtb));
                    }
                    else
                    {
                        encoder.Frames.Add(BitmapFrame.Create(_D2D.wbImage));
                    }

                    // The JPEG is written into the unmanaged save buffer, whose capacity is the
                    // raw 32-bit frame size; the stream position after Save is the encoded length.
                    var ums = new System.IO.UnmanagedMemoryStream((byte*)_D2D.saveBuffer.ToPointer(), _D2D.saveCoverSize, _D2D.saveCoverSize, System.IO.FileAccess.Write);
                    encoder.Save(ums);
                    ucount = (uint)ums.Position;
                    ums.Close();
                    // A length that fills the whole buffer is reset to 0.
                    if (ucount >= _D2D.saveCoverSize)
                    {
                        ucount = 0;
                    }
                }
                catch (Exception ex)
                {
                    // Encoding errors are only logged; ucount stays 0 when the failure comes
                    // before the length is read, and the file step still runs.
                    ResourceDef.LogUtil.Error(ex.Message);
                }

                // Binary write mode; returns -200 if the file cannot be opened, otherwise writes
                // ucount bytes as one element and closes.
                fp = Win32Helper._wfopen(filename, "wb");
                if (IntPtr.Zero == fp)
                {
                    return -200;
                }

                Win32Helper.fwrite(_D2D.saveBuffer, ucount, 1, fp);
                Win32Helper.fclose(fp);
                return 0;
            }
            return -7;
        }
    }

    /// <summary>
    /// Per-size state for BaseCanvas: data size, WriteableBitmap copy geometry, output geometry
    /// (scale 1), and the unmanaged JPEG buffer with its RenderTargetBitmap. Init rebuilds all of
    /// it; Dispose frees the buffer.
    /// </summary>
    public class BaseCanvasD2D : IDisposable
    {
        /// <summary> 传入数据尺寸 </summary>
        public int DataWidth, DataHeight, DataPixels;
        /// <summary> 传入数据图层上的最大像素 </summary>
        public ushort DataXMax, DataYMax;

        #region writeablebitmap
        /// <summary> DataWidth x DataHeight x 4(Brg32) 图像缓冲 </summary>
        public WriteableBitmap wbImage;

        /// <summary> wbImage尺寸 </summary>
        public Int32Rect wbSrcRect;

        /// <summary> wbImage缓冲大小(byte) </summary>
        public int wbBufferSize;

        /// <summary> wbImage缓冲中每行字节数量 </summary>
        public int wbStride;

        #endregion

        #region textureSurface

        /// <summary> 显示区域像素 </summary>
        public int OutputWidth, OutputHeight;

        /// <summary> 主图显示区域尺寸 </summary>
        public Rect RectImage;

        /// <summary> 显示比例 </summary>
        public double Scale;

        #endregion

        /// <summary> 传入的帧数据 </summary>
        public IntPtr PtrBfd;

        /// <summary> 另存为图像的缓冲区 </summary>
        public IntPtr saveBuffer;
        /// <summary> 另存为图像的缓冲区大小 </summary>
        public int saveCoverSize;


        /// <summary> 另存的RTB </summary>
        public RenderTargetBitmap saveRtb;

        public BaseCanvasD2D ()
        {
        }

        /// <summary>
        /// Zeroing after free makes a repeated Dispose, or a later Init, skip the free.
        /// </summary>
        public void Dispose ()
        {
            if (IntPtr.Zero != saveBuffer)
            {
                Win32Helper.free(saveBuffer);
                saveBuffer = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Does nothing when the size is unchanged. Example 640x480: DataPixels 307200, DataXMax
        /// 639, stride 2560, wbBufferSize and saveCoverSize 1228800.
        /// </summary>
        public void Init (int dataWidth, int dataHeight)
        {
            if (DataWidth != dataWidth || DataHeight != dataHeight)
            {
                // The old buffer is freed before the new size's buffer is allocated.
                if (IntPtr.Zero != saveBuffer)
                {
                    Win32Helper.free(saveBuffer);
                    saveBuffer = IntPtr.Zero;
                }

                DataWidth = dataWidth;
                DataHeight = dataHeight;
                DataPixels = dataWidth* dataHeight;
                // Last valid column and row index.
                DataXMax = (ushort)(dataWidth - 1);
                DataYMax = (ushort)(dataHeight - 1);

                wbImage = new WriteableBitmap(dataWidth, dataHeight, 96, 96, PixelFormats.Bgr32, null);
                wbSrcRect = new Int32Rect(0, 0, dataWidth, dataHeight);
                // Shift by 2 multiplies by the 4 bytes of each Bgr32 pixel.
                wbBufferSize = DataPixels<<2;
                wbStride = dataWidth<<2;

                // The output is the data size; there is no scaling.
                int outputWidth = dataWidth;
                int outputHeight = dataHeight;
                int outputCount = outputWidth * outputHeight;
                OutputWidth = outputWidth;
                OutputHeight = outputHeight;

                Scale = 1;
                RectImage.X = 0;
                RectImage.Y = 0;
                RectImage.Width = outputWidth;
                RectImage.Height = outputHeight;

                // 96 DPI makes one pixel per device-independent unit, matching the canvas size.
                saveRtb = new RenderTargetBitmap(outputWidth, outputHeight, 96, 96, PixelFormats.Pbgra32);
                saveCoverSize = outputCount<<2;
                // calloc zero-fills the buffer; on failure this is only logged, saveBuffer stays
                // zero, and SaveFrame returns -7.
                saveBuffer = Win32Helper.calloc(1, (uint)saveCoverSize);
                if (IntPtr.Zero == saveBuffer)
                {
                    ResourceDef.LogUtil.Error("no mem");
                }
            }
        }
    }
}
