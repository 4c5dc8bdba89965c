/*
 * A single window lists the device view's PresetArray in a grid. Go, save and clear send the
 * selected preset's ext_index through PTZControlStart with the PresetGoto, PresetSet or
 * PresetClear action codes. This differs from PresetView, which calls DeviceView's own preset
 * methods. Closing hides the window; ForceClose really closes it.
 */
using System.Windows;
using System.Windows.Controls;

namespace LanteRel.ViewDef
{
    using CoreDef;
    using ResourceDef;
    using SDKDef;

    public partial class PresetRawView : Window
    {
        static PresetRawView __instance = null;
        bool _forceClose;
        DeviceView _deviceView;

        public static void ShowView(DeviceView deviceView)
        {
            if (null == __instance)
            {
                __instance = new PresetRawView(deviceView);
                __instance.Owner = App.Instance.ShellView;
                __instance.Show();
            }
            else
            {
                __instance.Show();
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (!_forceClose)
            {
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
            __instance = null;
        }
        
        private PresetRawView(DeviceView deviceView)
        {
            MVVM.MaterialDesignWindow.RegisterCommands(this);
            InitializeComponent();
            _deviceView = deviceView;
            // Shows the DeviceView's collection itself, bound once for the first DeviceView.
            dgPreset.ItemsSource = deviceView.PresetArray;
        }

        private void btnPresetGoto_Click(object sender, RoutedEventArgs e)
        {
            var preset = dgPreset.SelectedItem as ClsPreset;
            // Without a selected row, nothing is sent.
            if (null == preset) return;

            var idx = preset.ext_index;

            // The preset index travels in the speed argument.
            _deviceView.PTZControlStart((int)EPtzAction.PresetGoto, idx);
        }

        private void btnPresetSave_Click(object sender, RoutedEventArgs e)
        {
            var preset = dgPreset.SelectedItem as ClsPreset;
            if (null == preset) return;

            var idx = preset.ext_index;

            _deviceView.PTZControlStart((int)EPtzAction.PresetSet, idx);
        }

        private void btnPresetClear_Click(object sender, RoutedEventArgs e)
        {
            var preset = dgPreset.SelectedItem as ClsPreset;
            if (null == preset) return;

            var idx = preset.ext_index;

            _deviceView.PTZControlStart((int)EPtzAction.PresetClear, idx);
        }
    }
}
