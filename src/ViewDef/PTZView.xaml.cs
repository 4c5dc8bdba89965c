/*
 * Holds PTZ buttons, a speed slider and position fields bound to a PTZViewModel, and passes each
 * action to the DeviceView given by SetDeviceView. The handlers use _deviceView directly, so
 * SetDeviceView must be called before any button is used. Pressing a direction, zoom, focus or
 * iris button starts the action mapped from its Tag, and releasing it stops the same action.
 * Reading and writing the position run on a worker task with the grid disabled, and the grid is
 * enabled again on the UI thread. Other buttons open the debug and preset windows.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace LanteRel.ViewDef
{
    using CoreDef;
    using SDKDef;

    public partial class PTZView : UserControl
    {
        private readonly PTZViewModel _vm;

        /// <summary>
        /// 设备视图
        /// </summary>
        DeviceView _deviceView;

        public PTZView()
        {
            InitializeComponent();
            _vm = new PTZViewModel();

            // The slider is seeded before the handler is attached, so the first value does not
            // write back into the view model.
            ptz_sliderSpeed.Value = _vm.ptzSpeed;
            ptz_sliderSpeed.ValueChanged += ptz_sliderSpeed_ValueChanged;

            this.DataContext = _vm;
        }

        public void SetDeviceView(DeviceView deviceView)
        {
            _deviceView = deviceView;
        }

        private void ptz_sliderSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast drops the fraction, so a slider value of 12.7 sets a speed of 12.
            _vm.ptzSpeed = (byte)ptz_sliderSpeed.Value;
        }

        /// <summary>
        /// Tunnelling preview events catch press and release before the button's own handling.
        /// Marking the event handled also marks its bubbling pair as handled.
        /// </summary>
        private void ptz_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            EPtzAction type = EPtzAction.Stop;
            int speed = _vm.ptzSpeed; // 1..64

            bool known = true;
            // The button's Tag picks the action. A missing or unknown Tag sets known to false, and
            // no command is sent.
            switch ((sender as Button).Tag as string)
            {
                // PT
                case "Left":
                    type = EPtzAction.MoveLeft;
                    break;
                case "Right":
                    type = EPtzAction.MoveRight;
                    break;
                case "Up":
                    type = EPtzAction.MoveUp;
                    break;
                case "Down":
                    type = EPtzAction.MoveDown;
                    break;
                case "LeftUp":
                    type = EPtzAction.MoveLeftUp;
                    break;
                case "RightUp":
                    type = EPtzAction.MoveRightUp;
                    break;
                case "LeftDown":
                    type = EPtzAction.MoveLeftDown;
                    break;
                case "RightDown":
                    type = EPtzAction.MoveRightDown;
                    break;
                // PTZ
                case "ZoomOut":
                    type = EPtzAction.ZoomOut;
                    break;
                case "ZoomIn":
                    type = EPtzAction.ZoomIn;
                    break;
                case "FocusNear":
                    type = EPtzAction.FocusNear;
                    break;
                case "FocusFar":
                    type = EPtzAction.FocusFar;
                    break;
                case "IrisClose":
                    type = EPtzAction.IrisClose;
                    break;
                case "IrisOpen":
                    type = EPtzAction.IrisOpen;
                    break;
                // Other
                case "B160_Backlight":
                    // Backlight sends the view model's backlight value in the speed slot instead
                    // of the PTZ speed.
                    type = EPtzAction.PtzAction_B160_Backlight; speed = _vm.backlight; // 背光
                    break;
                default:
                    known = false;
                    break;
            }
            if (known)
            {
                _deviceView.PTZControlStart((int)type, speed);
            }
            e.Handled = true;
        }

        private void ptz_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            EPtzAction type = EPtzAction.Stop;
            int speed = _vm.ptzSpeed; // 1..64
            bool known = true;
            // Uses the same mapping as the press handler but has no backlight case, so releasing
            // the backlight button sends nothing.
            switch ((sender as Button).Tag as string)
            {
                // PT
                case "Left":
                    type = EPtzAction.MoveLeft;
                    break;
                case "Right":
                    type = EPtzAction.MoveRight;
                    break;
                case "Up":
                    type = EPtzAction.MoveUp;
                    break;
                case "Down":
                    type = EPtzAction.MoveDown;
                    break;
                case "LeftUp":
                    type = EPtzAction.MoveLeftUp;
                    break;
                case "RightUp":
                    type = EPtzAction.MoveRightUp;
                    break;
                case "LeftDown":
                    type = EPtzAction.MoveLeftDown;
                    break;
                case "RightDown":
                    type = EPtzAction.MoveRightDown;
                    break;
                // PTZ
                case "ZoomOut":
                    type = EPtzAction.ZoomOut;
                    break;
                case "ZoomIn":
                    type = EPtzAction.ZoomIn;
                    break;
                case "FocusNear":
                    type = EPtzAction.FocusNear;
                    break;
                case "FocusFar":
                    type = EPtzAction.FocusFar;
                    break;
                case "IrisClose":
                    type = EPtzAction.IrisClose;
                    break;
                case "IrisOpen":
                    type = EPtzAction.IrisOpen;
                    break;
                default:
                    known = false;
                    break;
            }
            if (known)
            {
                // Stop gets the same action code and speed that the press sent.
                _deviceView.PTZControlStop((int)type, speed);
            }
            e.Handled = true;
        }

        private void ptzPower_Click(object sender, RoutedEventArgs e)
        {
            var btn = e.OriginalSource as ToggleButton;
            var tag = btn.Tag as string;

            EPtzAction command = EPtzAction.Stop;
            int iSpeed = 0;
            // Compared with true, so an indeterminate (null) toggle counts as off.
            var isChecked = btn.IsChecked == true;
            switch (tag)
            {
                case "LightPower":
                    command = isChecked ? EPtzAction.SwitchLightPowerOn : EPtzAction.SwitchLightPowerOff;
                    break;
                case "WiperPower":
                    command = isChecked ? EPtzAction.SwitchWiperPowerOn : EPtzAction.SwitchWiperPowerOff;
                    break;
                default:
                    return;
            }
            // Light and wiper switches go through PTZControlStart with speed 0, and no stop
            // follows.
            _deviceView.PTZControlStart((int)command, iSpeed);
        }

        private void btnGetPtz_Click(object sender, RoutedEventArgs e)
        {
            // The lambda captures these locals, GetPTZ fills them through ref, and the
            // continuation reads them after the task has finished.
            int pPos = 0;
            int tPos = 0;
            int zPos = 0;

            // Disabled so that no second request can start while the device call is running.
            grid.IsEnabled = false;

            Task
                .Factory
                .StartNew(() => _deviceView.GetPTZ(ref pPos, ref tPos, ref zPos))
                .ContinueWith(x =>
                {
                    grid.IsEnabled = true;
                    // The return value is read as axis flags, and only the flagged axes update.
                    // Pan|Zoom sets curP and curZ and leaves curT as it was.
                    var flags = (PTZFlags)x.Result;
                    if (flags.HasFlag(PTZFlags.PTZFlags_Pan))
                    {
                        _vm.curP = pPos;
                    }
                    if (flags.HasFlag(PTZFlags.PTZFlags_Tilt))
                    {
                        _vm.curT = tPos;
                    }
                    if (flags.HasFlag(PTZFlags.PTZFlags_Zoom))
                    {
                        _vm.curZ = zPos;
                    }
                }, 
                TaskScheduler.FromCurrentSynchronizationContext());
            
        }

        private void btnSetPtz_Click(object sender, RoutedEventArgs e)
        {
            // The target values are read on the UI thread before the worker task starts.
            var pPos = _vm.toP;
            var tPos = _vm.toT;
            var zPos = _vm.toZ;

            grid.IsEnabled = false;

            Task
                .Factory
                .StartNew(() => _deviceView.SetPTZ(pPos, tPos, zPos))
                .ContinueWith(x =>
                {
                    grid.IsEnabled = true;
                }, 
                TaskScheduler.FromCurrentSynchronizationContext());

        }

        private void btnPTZDebug_Click(object sender, RoutedEventArgs e)
        {
            // The debug and preset windows are single instances that keep the DeviceView from
            // their first opening.
            DebugView.ShowView(_deviceView);
        }

        private void btnPreset_Click(object sender, RoutedEventArgs e)
        {
            PresetView.ShowView(_deviceView);
        }
        private void btnPresetRaw_Click(object sender, RoutedEventArgs e)
        {
            PresetRawView.ShowView(_deviceView);
        }
        
    }
}
