/*
 * Displays thermal frames on a Canvas whose only visual children are a MainItem and a MouseItem,
 * which share one IRCanvasD2D holding the bitmap, sizes and current frame pointers. BeginUpdate
 * sizes that shared state and arms the canvas, and UpdateData copies each frame's bitmap into the
 * WriteableBitmap and refreshes the items. EndUpdate clears the pointers and the drawing.
 * SaveFrame encodes the current picture as JPEG into the shared unmanaged buffer and writes it to
 * disk, while mouse moves feed the MouseItem only when readout is enabled and temperature data is
 * present.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LanteRel.CoreDef
{
    using LanteRel.ResourceDef;
    using LanteRel.SDKDef;

    // 热像显示区域
    public class IRCanvas : Canvas
    {
        private readonly IRCanvasD2D _D2D;
        private readonly VisualCollection _visualList;
        private readonly MainItem _mainItem;
        private readonly MouseItem _mouseItem;

        private bool _isInited;
        private bool _useTemp;

        private bool _enableMouse;

        public IRCanvas()
        {
            _D2D = new IRCanvasD2D();
            _visualList = new VisualCollection(this);

            // Order in _visualList is drawing order, so MouseItem is drawn over MainItem.
            _mainItem = new MainItem(this, _D2D);
            _visualList.Add(_mainItem);

            _mouseItem = new MouseItem(this, _D2D);
            _visualList.Add(_mouseItem);

            // mouse event
            MouseMove += IRCanvas_MouseMove;
        }

        /// <summary>
        /// Together with GetVisualChild, this makes WPF render and hit-test from _visualList rather
        /// than from Children.
        /// </summary>
        protected override int VisualChildrenCount => _visualList.Count;

        protected override Visual GetVisualChild(int index)
        {
            return _visualList[index];
        }

        // 是否已经初始化过
        public bool IsInited => _isInited;

        public int BeginUpdate(int width, int height, bool useTemp)
        {
            // A second BeginUpdate returns -7; EndUpdate must run first.
            if (_isInited)
                return -7;

            // The shared state is rebuilt only when the frame size changes, so buffers are reused
            // across sessions with the same size.
            if (_D2D.DataWidth != width || _D2D.DataHeight != height)
            {
                _D2D.Init(width, height);

                Width = _D2D.OutputWidth;
                Height = _D2D.OutputHeight;
            }

            _useTemp = useTemp;

            _isInited = true;

            return 0;
        }

        public void EndUpdate()
        {
            if (!_isInited)
                return;

            _isInited = false;

            // With PtrDfh zero, IRCanvas_MouseMove ignores the mouse until a new frame arrives.
            _D2D.PtrDfh = IntPtr.Zero;
            _D2D.PtrDfd = IntPtr.Zero;
            _D2D.PtrBfd = IntPtr.Zero;

            // 清除上次显示
            _mainItem.RenderOpen().Close();
        }

        //
        // ptrDfh           数据帧头（如果是png则为NULL）
        // ptrDfd           原始数据（如果是png则为NULL）
        // ptrBfD           bitmap （彩码+同步）
        //
        public int UpdateData(IntPtr ptrDfh, IntPtr ptrDfd, IntPtr ptrBfd)
        {
            if (!_isInited)
                return -7;

            // Only temperature mode keeps the header and data pointers, so in the other mode the
            // mouse handler returns early.
            if (_useTemp)
            {
                _D2D.PtrDfh = ptrDfh;
                _D2D.PtrDfd = ptrDfd;
            }
            else
            {
                _D2D.PtrDfh = IntPtr.Zero;
                _D2D.PtrDfd = IntPtr.Zero;
            }
            _D2D.PtrBfd = ptrBfd;

            // Copies wbBufferSize bytes of Bgr32 pixels, e.g. 640×512 gives stride 2560 and
            // 1,310,720 bytes, so ptrBfd must point to at least that many bytes.
            _D2D.wbImage.WritePixels(_D2D.wbSrcRect, _D2D.PtrBfd, _D2D.wbBufferSize, _D2D.wbStride);

            _mainItem.UpdateData();

            if (_enableMouse)
                _mouseItem.UpdateData();

            return 0;
        }

        /// <summary>
        /// Returns -7 when not started or there is no frame or buffer, -1 when encoding fails
        /// (logged), -200 when the file can't be opened, and 0 on success.
        /// </summary>
        public unsafe int SaveFrame(string filename, bool withOverlay)
        {
            if (_isInited == false || _D2D.PtrBfd == IntPtr.Zero || _D2D.saveBuffer == IntPtr.Zero)
                return -7;

            uint offset = 0;
            try
            {
                // save to buffer
                var jpg = new JpegBitmapEncoder();
                if (withOverlay)
                {
                    // full-size frame with overlay
                    var rtb = _D2D.saveRtb;
                    // Renders the whole canvas, overlays included, into saveRtb, which has the
                    // output size.
                    rtb.Render(this);
                    jpg.Frames.Add(BitmapFrame.Create(rtb));
                }
                else
                {
                    // original frame
                    jpg.Frames.Add(BitmapFrame.Create(_D2D.wbImage));
                }

                // A write-only stream over saveBuffer with length and capacity saveCoverSize; a
                // JPEG larger than the buffer throws here and ends in the -1 path.
                var sstm = new UnmanagedMemoryStream((byte*)_D2D.saveBuffer.ToPointer(), _D2D.saveCoverSize, _D2D.saveCoverSize, FileAccess.Write);

                jpg.Save(sstm);
                // The stream position equals the number of JPEG bytes written.
                offset = (uint)sstm.Position;
                sstm.Close();
                if ((uint)_D2D.saveCoverSize <= offset)
                    offset = 0;
            }
            catch (Exception e)
            {
                LogUtil.Error(e.Message);
                return -1;
            }

            // save to file
            IntPtr fp = Win32Helper._wfopen(filename, "wb");
            if (fp == IntPtr.Zero)
                return -200;

            // Writes a single block of offset bytes.
            Win32Helper.fwrite(_D2D.saveBuffer, offset, 1, fp);
            Win32Helper.fclose(fp);

            return 0;
        }

        public void Config_EnableMouse(bool b)
        {
            // Setting the current value again does nothing; each real toggle clears whatever the
            // MouseItem showed.
            if (b == _enableMouse)
                return;

            // update status
            _enableMouse = b;

            // clear data
            _mouseItem.ClearData();
        }

        private void IRCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_enableMouse)
                return;

            if (_D2D.PtrDfh == IntPtr.Zero)
                return;

            Point p = e.GetPosition(this);
            _mouseItem.UpdateData(ref p);
        }
    }
}
