/*
 * Wraps one native LibPTZ device handle in a WPF control. Configuration, login, PTZ moves, presets
 * and snapshots are direct synchronous calls. Starting or stopping preview and recording instead
 * runs on a worker task, guarded by _isCalling, and finishes on the caller's synchronization
 * context. Each successful native call returns a flags word, which SetFlags stores and turns into
 * PropertyChanged notifications for the six IR/VIS login, preview and record properties. Frames
 * arrive on native callbacks and are re-posted to the dispatcher; they are drawn into ir_canvas
 * and vis_canvas only while _enableFrameCallback is set, which StartPreview does after sizing the
 * canvases.
 */
using log4net;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace LanteRel.CoreDef
{
    using LanteRel.SDKDef;

    public partial class DeviceView : UserControl, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Length of _presetArray, the native preset array's length; PresetOpenConfig copies exactly
        /// this many entries out of the native preset config.
        /// </summary>
        private const int PresetCountMax = LibPTZ.PresetConfig_PresetCountMax;

        /// <summary>
        /// Handle from Device_Create that every LibPTZ call receives; Dispose does nothing when it
        /// is zero.
        /// </summary>
        private IntPtr _ptrDevice;
        /// <summary>
        /// Flags word from the last successful native call; the IR_ and VIS_ properties each test
        /// one bit of it.
        /// </summary>
        private DeviceContextFlags _flags;

        /// <summary>
        /// Refreshed only after Device_SetDeviceConfig succeeds, so a failed call leaves the
        /// previous values in place.
        /// </summary>
        private readonly ClsDeviceConfig _deviceConfig;

        private readonly ClsImageConfig _imageConfig;

        private readonly ClsPreset[] _presetArray;
        /// <summary>
        /// Managed copy of the struct that PresetOpenConfig receives as a pointer; its presetArray
        /// entries are converted one by one into _presetArray.
        /// </summary>
        private PresetConfig _presetConfig;

        /// <summary>
        /// Set by StartPreview; tells ir_onFrameUI which header layout tempHead points to.
        /// </summary>
        private bool _useTemp;

        private DeviceFrame _ir_frame;
        /// <summary>
        /// The delegates are held in fields so they stay reachable by the garbage collector while
        /// native code keeps the function pointers taken from _previewInfo; the UI variants are the
        /// targets that Dispatcher.BeginInvoke runs.
        /// </summary>
        private callback_onDeviceFrame _ir_onFrameCB;
        private callback_onDeviceFrame _ir_onFrameUICB;
        private H264FrameHeaderV2 _h264Head;
        private DataFrameHeader _dfhStruct;
        /// <summary>
        /// Frames per FPS sample.
        /// </summary>
        private const int ConstFps_FrameCount = 25;
        private DateTime _ir_fpsLast;
        private int _ir_fpsCount;

        private DeviceFrame _vis_frame;
        private callback_onDeviceFrame _vis_onFrameCB;
        private callback_onDeviceFrame _vis_onFrameUICB;
        private DateTime _vis_fpsLast;
        private int _vis_fpsCount;

        /// <summary>
        /// Passed by ref to Device_StartPreview: stream types and callbacks go in, and its width
        /// and height fields are read afterwards to size the canvases.
        /// </summary>
        private DevicePreviewInfo _previewInfo;
        /// <summary>
        /// Gate for the UI-side frame handlers; it is false while a preview start or stop is in
        /// flight, so frames already queued on the dispatcher in that window are dropped.
        /// </summary>
        private bool _enableFrameCallback;

        /// <summary>
        /// Set while one async call runs; StartPreview, StopPreview, BeginSave and EndSave all
        /// return -7 rather than start a second one.
        /// </summary>
        private bool _isCalling;
        /// <summary>
        /// Worker task of the last async call; Dispose waits on it before freeing the handle.
        /// </summary>
        private System.Threading.Tasks.Task<int> _callTask;

        private bool _talking;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool IR_Login => _flags.HasFlag(DeviceContextFlags.DeviceContextFlags_IR_Login);
        public bool IR_Preview => _flags.HasFlag(DeviceContextFlags.DeviceContextFlags_IR_Preview);
        public bool IR_Record => _flags.HasFlag(DeviceContextFlags.DeviceContextFlags_IR_Record);
        public bool VIS_Login => _flags.HasFlag(DeviceContextFlags.DeviceContextFlags_VIS_Login);
        public bool VIS_Preview => _flags.HasFlag(DeviceContextFlags.DeviceContextFlags_VIS_Preview);
        public bool VIS_Record => _flags.HasFlag(DeviceContextFlags.DeviceContextFlags_VIS_Record);

        private void SetFlags(int newFlags)
        {
            // XOR keeps only the bits that changed, e.g. old IR_Login|IR_Preview and new IR_Login
            // leave just IR_Preview, so only IR_Preview raises PropertyChanged.
            DeviceContextFlags changes = _flags ^ (DeviceContextFlags)newFlags;
            _flags = (DeviceContextFlags)newFlags;

            //notify property change
            if (changes.HasFlag(DeviceContextFlags.DeviceContextFlags_IR_Login))
                OnPropertyChanged(nameof(IR_Login));
            if (changes.HasFlag(DeviceContextFlags.DeviceContextFlags_IR_Preview))
                OnPropertyChanged(nameof(IR_Preview));
            if (changes.HasFlag(DeviceContextFlags.DeviceContextFlags_IR_Record))
                OnPropertyChanged(nameof(IR_Record));

            if (changes.HasFlag(DeviceContextFlags.DeviceContextFlags_VIS_Login))
                OnPropertyChanged(nameof(VIS_Login));
            if (changes.HasFlag(DeviceContextFlags.DeviceContextFlags_VIS_Preview))
                OnPropertyChanged(nameof(VIS_Preview));
            if (changes.HasFlag(DeviceContextFlags.DeviceContextFlags_VIS_Record))
                OnPropertyChanged(nameof(VIS_Record));

            // Every flag update enables the talk button only when VIS_Login is set; a talk in
            // progress stays shown as talking until VIS_Login goes away.
            voiceTalk_initUI(VIS_Login, VIS_Login && _talking);
        }

        public DeviceView()
        {
            InitializeComponent();

            _ptrDevice = LibPTZ.Device_Create();
            if (IntPtr.Zero == _ptrDevice)
                throw new Exception("Device_Create, error");

            _deviceConfig = new ClsDeviceConfig();

            _imageConfig = new ClsImageConfig();

            // Filled once with ext_index equal to the slot number, so PresetOpenConfig and
            // PresetSave copy into existing objects instead of replacing them.
            _presetArray = new ClsPreset[PresetCountMax];
            for (int iloop = 0; iloop < PresetCountMax; iloop++)
            {
                ClsPreset cPreset = new ClsPreset();
                cPreset.ext_index = iloop;

                _presetArray[iloop] = cPreset;
            }

            _ir_onFrameCB = ir_onFrame;
            _ir_onFrameUICB = ir_onFrameUI;

            // IR starts with the temperature stream and VIS with video; StartPreview overwrites
            // ir_streamType on every call. No window handle is passed for either stream.
            _previewInfo.ir_streamType = (int)EStreamType.EStreamType_Temp;
            _previewInfo.ir_onFrame = _ir_onFrameCB;
            _previewInfo.ir_hwnd = IntPtr.Zero;

            _vis_onFrameCB = vis_onFrame;
            _vis_onFrameUICB = vis_onFrameUI;

            _previewInfo.vis_streamType = (int)EStreamType.EStreamType_Video;
            _previewInfo.vis_onFrame = _vis_onFrameCB;
            _previewInfo.vis_hwnd = IntPtr.Zero;

            // The button stays disabled until a flags word with VIS_Login arrives.
            voiceTalk_initUI(false, false);
        }

        public void Dispose()
        {
            if (IntPtr.Zero == _ptrDevice)
                return;

            // Waits for a native call still in flight, then stops and logs out on this thread, so
            // the handle is freed only after its last use.
            _callTask?.Wait();
            _enableFrameCallback = false;
            LibPTZ.Device_StopPreview(_ptrDevice);
            LibPTZ.Device_Logout(_ptrDevice);

            LibPTZ.Device_Free(ref _ptrDevice);
        }

        public int SetDeviceConfig(ClsDeviceConfig deviceConfig)
        {
            var errorCode = LibPTZ.Device_SetDeviceConfig(_ptrDevice, ref deviceConfig._bin);
            if (errorCode < 0)
                return errorCode;

            _deviceConfig.Bin2Cls(ref deviceConfig._bin);

            return errorCode;
        }

        /// <summary>
        /// A non-negative result is the new flags word; a negative one is an error and leaves
        /// _flags untouched.
        /// </summary>
        public int Login() 
        {
            var result = LibPTZ.Device_Login(_ptrDevice);

            if (0 <= result)
                SetFlags(result);

            return result;
        }

        public int Logout() 
        {
            var result = LibPTZ.Device_Logout(_ptrDevice);
            if (0 <= result)
                SetFlags(result);

            return result;
        }

        // 热像机图像参数
        public int IRSetImageConfig(ClsImageConfig imageConfig)
        {
            var errorCode = LibPTZ.Device_IRSetImageConfig(_ptrDevice, ref imageConfig._bin);
            if (errorCode < 0)
                return errorCode;

            _imageConfig.Bin2Cls(ref imageConfig._bin);

            return errorCode;
        }

        public int IRSaveFrame(string fn)
        {
            return LibPTZ.Device_IRSaveFrame(_ptrDevice, fn);
        }

        public int IRSendControl(ref Ctl ctl)
        {
            return LibPTZ.Device_IRSendControl(_ptrDevice, ref ctl);
        }

        public int PTZControlStart(int act, int arg)
        {
            return LibPTZ.Device_PTZControlStart(_ptrDevice, act, arg);
        }

        public int PTZControlStop(int act, int arg)
        {
            return LibPTZ.Device_PTZControlStop(_ptrDevice, act, arg);
        }

        public int PTZW4R4(int w, ref int r)
        {
            return LibPTZ.Device_PTZW4R4(_ptrDevice, w, ref r);
        }

        public int SetPTZ(int pan, int tilt, int zoom)
        {
            return LibPTZ.Device_SetPTZ(_ptrDevice, pan, tilt, zoom);
        }

        public int GetPTZ(ref int pan, ref int tilt, ref int zoom)
        {
            return LibPTZ.Device_GetPTZ(_ptrDevice, ref pan, ref tilt, ref zoom);
        }

        public ClsPreset[] PresetArray => _presetArray;

        public int PresetOpenConfig(string fn)
        {
            IntPtr presetPtr = IntPtr.Zero;
            // The native side fills presetPtr, which is marshalled into _presetConfig before any
            // entries are converted.
            var errorCode = LibPTZ.Device_PresetOpenConfig(_ptrDevice, fn, ref presetPtr);
            if (0 <= errorCode)
            {
                _presetConfig = (PresetConfig)Marshal.PtrToStructure(presetPtr, typeof(PresetConfig));
                for (int iloop = 0; iloop < PresetCountMax; iloop++)
                    _presetArray[iloop].Bin2Cls(ref _presetConfig.presetArray[iloop]);
            }

            return errorCode;
        }

        public void PresetCloseConfig()
        {
            LibPTZ.Device_PresetCloseConfig(_ptrDevice);
        }

        public int PresetSave(ClsPreset preset, int presetId)
        {
            // presetId indexes _presetArray directly, so it must lie in 0..PresetCountMax-1, or
            // the local copy throws IndexOutOfRangeException after the device has already saved.
            var errorCode = LibPTZ.Device_PresetSave(_ptrDevice, ref preset._bin, presetId);
            if (0 <= errorCode)
                _presetArray[presetId].Bin2Cls(ref preset._bin);

            return errorCode;
        }

        public int PresetGoto(int presetId)
        {
            return LibPTZ.Device_PresetGoto(_ptrDevice, presetId);
        }

        /// <summary>
        /// Runs on the native callback thread; BeginInvoke queues the work without blocking that
        /// thread, and the frame pointer is read later on the UI thread.
        /// </summary>
        private void ir_onFrame(int errorCode, IntPtr frame, IntPtr custom)
        {
            // marshal to UI thread
            Dispatcher.BeginInvoke(_ir_onFrameUICB, errorCode, frame, custom);
        }

        private void ir_onFrameUI(int errorCode, IntPtr frame, IntPtr custom)
        {
            if (!_enableFrameCallback)
                return;

            if (0 == errorCode)
            {
                // display image data
                _ir_frame = (DeviceFrame)Marshal.PtrToStructure(frame, typeof(DeviceFrame));
                // The canvas keeps the header and data pointers only in temperature mode;
                // otherwise it uses just the bitmap.
                ir_canvas.UpdateData(_ir_frame.tempHead, _ir_frame.temp, _ir_frame.bmp);

                double shellTemp = 0;
                double fpaTemp = 0;
                // Temperature streams carry a DataFrameHeader with shell and FPA readings. The
                // other stream type carries an H264FrameHeaderV2 with only a shell value, so
                // fpaTemp stays 0 and is shown as 0.00.
                if (_useTemp)
                {
                    _dfhStruct = (DataFrameHeader)Marshal.PtrToStructure(_ir_frame.tempHead, typeof(DataFrameHeader));
                    shellTemp = _dfhStruct.ShellTemp;
                    // Raw readings are in thousandths, e.g. 36500 becomes 36.5 and is shown as
                    // 36.50.
                    shellTemp /= 1000;
                    fpaTemp = _dfhStruct.FPATemp;
                    fpaTemp /= 1000;
                }
                else
                {
                    _h264Head = (H264FrameHeaderV2)Marshal.PtrToStructure(_ir_frame.tempHead, typeof(H264FrameHeaderV2));
                    shellTemp = _h264Head.ShellTemp;
                    shellTemp /= 1000;
                }

                ir_txtSHELL.Text = string.Format("{0:F2}", shellTemp);
                ir_txtFPA.Text = string.Format("{0:F2}", fpaTemp);

                _ir_fpsCount++;
                // Once every 25 frames the rate is measured: 25 frames over 1000 ms gives 25000 /
                // 1000 = 25.0, and over 2000 ms gives 12.5.
                if (_ir_fpsCount >= ConstFps_FrameCount)
                {
                    DateTime cur = DateTime.Now;
                    double fps = (cur - _ir_fpsLast).TotalMilliseconds;
                    fps = ConstFps_FrameCount * 1000 / fps;
                    _ir_fpsCount = 0;
                    _ir_fpsLast = cur;
                    ir_txtFPS.Text = fps.ToString("F1");
                }
            }
            else if (errorCode == -17)
            {
                // device disconnected
                ir_txtFPS.Text = "掉线";
            }
        }

        private void vis_onFrame(int errorCode, IntPtr frame, IntPtr custom)
        {
            // marshal to UI thread
            Dispatcher.BeginInvoke(_vis_onFrameUICB, errorCode, frame, custom);
        }

        private void vis_onFrameUI(int errorCode, IntPtr frame, IntPtr custom)
        {
            if (!_enableFrameCallback)
                return;

            if (0 == errorCode)
            {
                // display image data
                _vis_frame = (DeviceFrame)Marshal.PtrToStructure(frame, typeof(DeviceFrame));
                // The visible stream has no temperature data, so only the bitmap is handed on.
                vis_canvas.UpdateData(_vis_frame.bmp);

                _vis_fpsCount++;
                if (_vis_fpsCount >= ConstFps_FrameCount)
                {
                    DateTime cur = DateTime.Now;
                    double fps = (cur - _vis_fpsLast).TotalMilliseconds;
                    fps = ConstFps_FrameCount * 1000 / fps;
                    _vis_fpsCount = 0;
                    _vis_fpsLast = cur;
                    vis_txtFPS.Text = fps.ToString("F1");
                }
            }
            else if (errorCode == -17)
            {
                // device disconnected
                vis_txtFPS.Text = "掉线";
            }
        }

        /// <summary>
        /// Returns 0 once the task is queued, not once preview runs; the real outcome appears later
        /// through SetFlags and PropertyChanged, or not at all on a negative result.
        /// </summary>
        public int StartPreview(bool autoLogin, bool useTemp)
        {
            // check _isCalling
            if (_isCalling)
                return -7;

            // Cleared before the native call so that frames from an earlier session are ignored
            // until the canvases are resized.
            _enableFrameCallback = false;
            _isCalling = true;

            // FromCurrentSynchronizationContext captures the caller's context, so this must be
            // called on the UI thread for the continuation to touch the canvases and controls.
            (_callTask = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // prepare
                _previewInfo.ir_streamType = (int)(useTemp ? EStreamType.EStreamType_Temp : EStreamType.EStreamType_Video);
                // The login result is discarded; only Device_StartPreview's value reaches the
                // continuation.
                if (autoLogin)
                    LibPTZ.Device_Login(_ptrDevice);

                // call native
                return LibPTZ.Device_StartPreview(_ptrDevice, ref _previewInfo);

            })).ContinueWith(x =>
            {
                // reset _isCalling
                _isCalling = false;

                // Reading Result rethrows, wrapped in an AggregateException, if the native call
                // threw on the worker.
                var result = x.Result;
                if (0 <= result)
                {
                    // set flags
                    SetFlags(result);

                    // display
                    if (IR_Preview)
                        ir_canvas.BeginUpdate(_previewInfo.ir_width, _previewInfo.ir_height, useTemp);
                    if (VIS_Preview)
                        vis_canvas.BeginUpdate(_previewInfo.vis_width, _previewInfo.vis_height);

                    // Stored before the gate opens, so the first accepted frame is read with the
                    // matching header layout.
                    _useTemp = useTemp;
                    _enableFrameCallback = true;
                }
                //else not result ok, do nothing

            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            return 0;
        }

        public int StopPreview(bool autoLogout)
        {
            // check _isCalling
            if (_isCalling)
                return -7;

            _enableFrameCallback = false;
            _isCalling = true;

            (_callTask = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // call native
                var result = LibPTZ.Device_StopPreview(_ptrDevice);
                // With autoLogout the logout result replaces the stop result, so the flags then
                // come from the logout.
                if (autoLogout)
                    result = LibPTZ.Device_Logout(_ptrDevice);

                return result;

            })).ContinueWith(x =>
            {
                // reset _isCalling
                _isCalling = false;

                var result = x.Result;
                if (0 <= result)
                {
                    // set flags
                    SetFlags(result);

                    // stop display
                    ir_canvas.EndUpdate();
                    // Both canvases are cleared whichever stream was running; IRCanvas.EndUpdate
                    // returns at once if that canvas was never started.
                    vis_canvas.EndUpdate();
                }
                //else not result ok, do nothing

            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            return 0;
        }

        public int BeginSave(string fn, int ft)
        {
            // check _isCalling
            if (_isCalling)
                return -7;

            // Unlike the preview calls this leaves _enableFrameCallback alone, so frames keep
            // displaying while recording starts.
            _isCalling = true;

            (_callTask = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // call native
                return LibPTZ.Device_BeginSave(_ptrDevice, fn, ft);

            })).ContinueWith(x =>
            {
                // reset _isCalling
                _isCalling = false;

                var result = x.Result;
                if (0 <= result)
                {
                    // set flags
                    SetFlags(result);
                }
                //else not result ok, do nothing

            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            return 0;
        }

        public int EndSave()
        {
            // check _isCalling
            if (_isCalling)
                return -7;

            _isCalling = true;

            (_callTask = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // call native
                return LibPTZ.Device_EndSave(_ptrDevice);

            })).ContinueWith(x =>
            {
                // reset _isCalling
                _isCalling = false;

                var result = x.Result;
                if (0 <= result)
                {
                    // set flags
                    SetFlags(result);
                }
                //else not result ok, do nothing

            }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            return 0;
        }

        public void Config_EnableMouse(bool b)
        {
            ir_canvas.Config_EnableMouse(b);
        }

        /// <summary>
        /// Central setter for the talk button's enabled state, caption and _talking.
        /// </summary>
        private void voiceTalk_initUI(bool enable, bool talking)
        {
            btnVoiceTalk.IsEnabled = enable;
            btnVoiceTalk.Content = talking ? "停止对讲" : "语音对讲";

            _talking = talking;
        }

        private void btnVoiceTalk_Click(object sender, RoutedEventArgs e)
        {
            int errorCode;
            bool newStatus = false;
            // The same button toggles between start and stop according to _talking.
            if (!_talking)
            {
                // start talking
                errorCode = LibPTZ.Device_VISVoiceTalkStart(_ptrDevice);
                if (0 <= errorCode)
                    newStatus = true;
            }
            else
            {
                // stop talking
                errorCode = LibPTZ.Device_VISVoiceTalkStop(_ptrDevice);
                // Stopping always returns the button to the idle state, whatever code the native
                // stop returns.
                newStatus = false;
            }

            voiceTalk_initUI(true, newStatus);
        }
    }
}
