/*
 * Shows property grids for the head, device and image configuration objects that belong to the
 * app's config service, and marks a part as changed whenever that part raises PropertyChanged. A
 * user close saves only the changed parts through App.Instance.ConfigPart and then hides the
 * window, so the single window from Instance is reused. ForceClose skips the save, really closes
 * the window and drops the instance, so the next Instance call builds a new one. ShowConfig sets a
 * callback that runs after each image-config change.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanteRel.ViewDef
{
    using ConfigDef;
    using CoreDef;

    public partial class ConfigSystemView : Window
    {
        /// <summary>
        /// Created on first use. Its owner is the shell window, so it stays above that window and
        /// minimizes with it.
        /// </summary>
        static ConfigSystemView __instance = null;
        bool _forceClose;
        public static ConfigSystemView Instance
        {
            get
            {
                if (null == __instance)
                {
                    __instance = new ConfigSystemView();
                    __instance.Owner = App.Instance.ShellView;
                }
                return __instance;
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // A normal close saves and then cancels, hiding the window so the grids and event
            // subscriptions survive. ForceClose sets the flag first, so that close goes through
            // without saving.
            if (!_forceClose)
            {
                SaveConfig();
                e.Cancel = true;
                Hide();
            }
            base.OnClosing(e);
        }
        // 强制关闭
        public static void ForceClose()
        {
            if (null == __instance) return;

            __instance._forceClose = true;
            __instance.Close();
            // Cleared after Close so that Instance builds a fresh window the next time.
            __instance = null;
        }
        ConfigService _configService;
        ClsHead _clsHead;
        ClsDeviceConfig _clsDeviceConfig;
        ClsImageConfig _clsImageConfig;
        private ConfigSystemView()
        {
            MVVM.MaterialDesignWindow.RegisterCommands(this);
            InitializeComponent();
            
            _configService = App.Instance.ConfigService;
            // The grids are given the service's own objects, so grid edits change the live
            // configuration at once; saving only tells the app which part changed.
            _clsHead = _configService._clsHead;
            _clsDeviceConfig = _configService._clsDeviceConfig;
            _clsImageConfig = _configService._clsImageConfig;
            pgHead.SelectedObject = _clsHead;
            pgDeviceConfig.SelectedObject = _clsDeviceConfig;
            pgImageConfig.SelectedObject = _clsImageConfig;

            // These subscriptions only set dirty flags; nothing is persisted until the window is
            // closed.
            _clsHead.PropertyChanged += head_PropertyChanged;
            _clsDeviceConfig.PropertyChanged += deviceConfig_PropertyChanged;
            _clsImageConfig.PropertyChanged += imageConfig_PropertyChanged;
        }

        bool _head_isChanged;
        private void head_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            _head_isChanged = true;
        }

        bool _deviceConfig_isChanged;
        private void deviceConfig_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            _deviceConfig_isChanged = true;
        }

        bool _imageConfig_isChanged;
        private void imageConfig_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            _imageConfig_isChanged = true;
            // Only image changes notify the caller. The callback runs on every property change,
            // not when the window closes, and a null callback is skipped.
            _afterChange?.Invoke();
        }

        /// <summary>
        /// Each dirty part is pushed once and its flag is reset. If only a device property was
        /// edited, only ConfigPart(DeviceConfig) is called; with no edits, nothing is called.
        /// </summary>
        private void SaveConfig()
        {
            if (_head_isChanged)
            {
                App.Instance.ConfigPart(ConfigPartType.Head);
                _head_isChanged = false;
            }
            if (_deviceConfig_isChanged)
            {
                App.Instance.ConfigPart(ConfigPartType.DeviceConfig);
                _deviceConfig_isChanged = false;
            }
            if (_imageConfig_isChanged)
            {
                App.Instance.ConfigPart(ConfigPartType.ImageConfig);
                _imageConfig_isChanged = false;
            }
        }

        Action _afterChange;
        public void ShowConfig(Action afterChange)
        {
            // Replaces any callback from an earlier ShowConfig call, then shows the same, possibly
            // hidden, window again.
            _afterChange = afterChange;
            this.Show();
        }
    }
}
