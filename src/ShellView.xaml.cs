/*
 * Code-behind of the main window, linking its buttons to the device view and the shared config
 * objects. The constructor takes the ConfigService's Cls objects through App.Instance, so it must
 * run after DoMain creates the service; it hands them to deviceView and links ptzView to it.
 * Capture and recording buttons build file names from Data_SaveDir and the current time, and the
 * two toggle buttons keep their own recording state in flags. ConfigPart and funcAfterChange push
 * changed config to the device view.
 */
using MVVM;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using LanteRel.ConfigDef;
using LanteRel.CoreDef;
using LanteRel.SDKDef;
using LanteRel.ViewDef;

namespace LanteRel
{
    public partial class ShellView : Window
    {
        public ShellView()
        {
            MaterialDesignWindow.RegisterCommands(this);
            InitializeComponent();
            _configService = App.Instance.ConfigService;
            _clsHead = _configService._clsHead;
            _clsDeviceConfig = _configService._clsDeviceConfig;
            _clsImageConfig = _configService._clsImageConfig;
            deviceView.SetDeviceConfig(_clsDeviceConfig);
            deviceView.IRSetImageConfig(_clsImageConfig);
            deviceView.PresetOpenConfig(AppStatic.FilePresetConfig);
            ptzView.SetDeviceView(deviceView);
        }

        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            // IR_TempStream is read at each start, so a changed value takes effect on the next
            // preview.
            deviceView.StartPreview(true, _clsHead.IR_TempStream);
        }

        private void btnStop_Click(object sender, RoutedEventArgs e)
        {
            deviceView.StopPreview(true);
        }

        private void btnEnableMouseMeasure_Click(object sender, RoutedEventArgs e)
        {
            bool enableMouse = false;
            if (btnEnableMouseMeasure.IsChecked == true)
            {
                enableMouse = true;
            }
            deviceView.Config_EnableMouse(enableMouse);
        }

        private void btnFFC_Click(object sender, RoutedEventArgs e)
        {
            // _ctl is a reused field. Only Type is set here, and the other fields keep whatever
            // earlier calls left in them.
            _ctl.Type = CtlType.CtlType_ManualFFC;
            deviceView.IRSendControl(ref _ctl);
        }

        private void btnSaveJpg_Click(object sender, RoutedEventArgs e)
        {
            DateTime now = DateTime.Now;
            string dir = _clsHead.Data_SaveDir;
            // The name is the directory, a backslash, then year, month, day, an underscore, hour,
            // minute and second, with no extension; two saves within one second get the same name.
            string filename = string.Format(@"{0}\{1:yyyyMMdd_HHmmss}", dir, now);
            int ret = deviceView.BeginSave(filename, (int)EFileType.EFileType_jpg);
            txtEcho.Text = string.Format("截图, {0}, {1}", filename, ret);
        }

        private void btnSaveStream_Click(object sender, RoutedEventArgs e)
        {
            // A second click ends the running save, and the filename stored at the start goes into
            // the end message.
            if (_savingStream)
            {
                deviceView.EndSave();
                btnSaveStream.IsChecked = false;
                _savingStream = false;
                txtEcho.Text = string.Format("保存结束, {0}", _savingStreamFilename);
                return;
            }
            DateTime now = DateTime.Now;
            string dir = _clsHead.Data_SaveDir;
            _savingStreamFilename = string.Format(@"{0}\{1:yyyyMMdd_HHmmss}", dir, now);
            int ret = deviceView.BeginSave(_savingStreamFilename, (int)EFileType.EFileType_stream);
            // State is set only when BeginSave returns 0, so after a failed start the next click
            // tries to start again.
            if (ret == 0)
            {
                btnSaveStream.IsChecked = true;
                _savingStream = true;
            }
            txtEcho.Text = string.Format("保存开始, {0}, {1}", _savingStreamFilename, ret);
        }

        private void btnSaveMp4_Click(object sender, RoutedEventArgs e)
        {
            if (_savingMp4)
            {
                deviceView.EndSave();
                btnSaveMp4.IsChecked = false;
                _savingMp4 = false;
                txtEcho.Text = string.Format("保存结束, {0}", _savingMp4Filename);
                return;
            }
            DateTime now = DateTime.Now;
            string dir = _clsHead.Data_SaveDir;
            _savingMp4Filename = string.Format(@"{0}\{1:yyyyMMdd_HHmmss}", dir, now);
            int ret = deviceView.BeginSave(_savingMp4Filename, (int)EFileType.EFileType_mp4);
            if (ret == 0)
            {
                btnSaveMp4.IsChecked = true;
                _savingMp4 = true;
            }
            txtEcho.Text = string.Format("保存开始, {0}, {1}", _savingMp4Filename, ret);
        }

        private bool _savingStream;
        private string _savingStreamFilename;
        private bool _savingMp4;
        private string _savingMp4Filename;

        private void funcAfterChange()
        {
            deviceView.IRSetImageConfig(_clsImageConfig);
        }

        private void btnConfigSystem_Click(object sender, RoutedEventArgs e)
        {
            // funcAfterChange is passed as the callback, so the image config is pushed to the
            // device again after the dialog changes it.
            ConfigSystemView.Instance.ShowConfig(funcAfterChange);
        }

        private void btnDiscoverCameras_Click(object sender, RoutedEventArgs e)
        {
            btnDiscoverCameras.IsEnabled = false;
            // Discovery runs off the UI thread, and the button stays disabled until it finishes,
            // so only one discovery runs at a time.
            Task.Factory.StartNew(() =>
            {
                string ret = "";
                DiscoverCameraResp2[] irCameraInfo = QuarerenSDK.Quareren_DiscoverCameras2(5);
                string[] visCameraPath = LibHK.DiscoverDevices();
                for (int i = 0; i < irCameraInfo.Length; i++)
                {
                    ret += string.Format("ir {0}, {1}\n", 
                        QuarerenUtil.uint2str(irCameraInfo[i].CameraIp), 
                        irCameraInfo[i].BasicInfo.CameraId);
                }
                for (int i = 0; i < visCameraPath.Length; i++)
                {
                    ret += string.Format("vis {0}\n", visCameraPath[i]);
                }
                return ret;
            }).ContinueWith(x =>
            {
                // The continuation runs on the UI context captured here, so it may touch controls;
                // a fault shows its innermost exception message.
                txtEcho.Text = x.IsFaulted ? x.Exception.GetBaseException().Message : x.Result;
                btnDiscoverCameras.IsEnabled = true;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private readonly ConfigService _configService;
        private readonly ClsHead _clsHead;
        private readonly ClsDeviceConfig _clsDeviceConfig;
        private readonly ClsImageConfig _clsImageConfig;
        private Ctl _ctl;

        public void ConfigPart(ConfigPartType type)
        {
            // A Head change needs no action here, since its values are read each time they are
            // used.
            if (type == ConfigPartType.DeviceConfig)
            {
                deviceView.SetDeviceConfig(_clsDeviceConfig);
            }
            else if (type == ConfigPartType.ImageConfig)
            {
                deviceView.IRSetImageConfig(_clsImageConfig);
            }
        }
    }
}
