/*
 * A single window shows the preset grid and a property grid for a ClsTestInfo. Goto and save go
 * through DeviceView's PresetGoto and PresetSave. The test button starts or stops a worker thread
 * that moves back and forth over presets PresetStart to PresetEnd and waits Interval seconds at
 * each. The thread runs while _test_working is true, and ForceClose clears that flag and joins the
 * thread before closing.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace LanteRel.ViewDef
{
    using CoreDef;
    using ResourceDef;

    public partial class PresetView : Window
    {
        static PresetView __instance = null;
        bool _forceClose;
        DeviceView _deviceView;
        ClsTestInfo _clsTestInfo;

        public static void ShowView(DeviceView deviceView)
        {
            if (null == __instance)
            {
                __instance = new PresetView(deviceView);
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
            __instance._test_working = false;
            // Join waits until the loop sees the flag, which takes up to one 200 ms slice plus any
            // PresetGoto still running.
            __instance._test_thread?.Join();
            __instance.Close();
            __instance = null;
        }
        
        private PresetView(DeviceView deviceView)
        {
            MVVM.MaterialDesignWindow.RegisterCommands(this);
            InitializeComponent();
            _deviceView = deviceView;
            dgPreset.ItemsSource = deviceView.PresetArray;

            _clsTestInfo = new ClsTestInfo();
            pgTest.SelectedObject = _clsTestInfo;
        }

        private void btnPresetGoto_Click(object sender, RoutedEventArgs e)
        {
            var preset = dgPreset.SelectedItem as ClsPreset;
            if (null == preset) return;

            var idx = preset.ext_index;

            _deviceView.PresetGoto(idx);
        }

        private void btnPresetSave_Click(object sender, RoutedEventArgs e)
        {
            var preset = dgPreset.SelectedItem as ClsPreset;
            if (null == preset) return;

            var idx = preset.ext_index;

            _deviceView.PresetSave(preset, idx);
        }

        bool _test_working;
        Thread _test_thread;
        /// <summary>
        /// The settings are read once at start, so grid edits take effect only on the next test
        /// run.
        /// </summary>
        private void TestLoop()
        {
            var w = _clsTestInfo;
            var startIndex = w.PresetStart;
            var endIndex = w.PresetEnd;
            var iTotal = w.Interval * 1000;
            var iSleep = 200;
            // With Interval 3 the wait is 3000 / 200 = 15 slices, and the stop flag is checked
            // before each one.
            var sleepCount = iTotal / iSleep;
            int idx = startIndex;
            // A range must cover at least two presets; otherwise the loop returns without moving.
            if (endIndex <= startIndex)
                return;
            Action<int> act = x =>
              {
                  // Selects the grid row whose position equals the preset index.
                  dgPreset.SelectedIndex = x;
              };
            var order = true;
            while (_test_working)
            {
                // goto
                var ret = _deviceView.PresetGoto(idx);
                LogUtil.Info(string.Format("Goto Preset {0}, ret {1}", idx, ret));
                if (0 < ret)
                {
                    // Runs only when PresetGoto returns a positive value, and is posted to the UI
                    // thread because this loop runs on a worker thread.
                    this.Dispatcher.BeginInvoke(act, idx);
                }
                // sleep
                for (int i = 0; i < sleepCount; i++)
                {
                    if (!_test_working) break;
                    Thread.Sleep(iSleep);
                }
                // auto ++ || --
                if (order)
                {
                    // ++
                    if (idx < endIndex)
                        idx++;
                    else
                    {
                        idx = endIndex - 1;
                        order = false;
                    }
                }
                else
                {
                    // --
                    if (startIndex < idx)
                        idx--;
                    else
                    {
                        idx = startIndex + 1;
                        order = true;
                    }
                }
            }
        }

        private void btnTest_Click(object sender, RoutedEventArgs e)
        {
            if (_test_working)
            {
                _test_working = false;
                // Blocks the UI thread until the loop exits.
                _test_thread.Join();
            }
            else
            {
                _test_working = true;
                _test_thread = new Thread(TestLoop);
                _test_thread.Start();
            }
            // The label follows the new state.
            if (_test_working)
            {
                btnTest.Content = "测试-停止";
            }
            else
            {
                btnTest.Content = "测试-开始";
            }
        }

    }
}
