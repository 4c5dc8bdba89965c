/*
 * A single debug window loads note text from PTZ.txt in the config folder. It sends a raw 32-bit
 * request, typed as eight hex digits, to the device view's PTZW4R4 and shows the reply as hex.
 * Closing it only hides it; ForceClose really closes it and clears the instance. The DeviceView
 * from the first ShowView call stays in use.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanteRel.ViewDef
{
    using CoreDef;
    using ResourceDef;

    public partial class DebugView : Window
    {
        static DebugView __instance = null;
        bool _forceClose;
        string _PTZ;
        DeviceView _deviceView;

        public static void ShowView(DeviceView deviceView)
        {
            if (null == __instance)
            {
                __instance = new DebugView(deviceView);
                __instance.Owner = App.Instance.ShellView;
                __instance.Show();
            }
            else
            {
                // Later calls ignore the deviceView argument and reuse the window bound to the
                // first one.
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

        private DebugView(DeviceView deviceView)
        {
            MVVM.MaterialDesignWindow.RegisterCommands(this);
            InitializeComponent();
            try
            {
                // If the read fails, the error is logged, _PTZ stays null, and the note box gets
                // no text.
                _PTZ = System.IO.File.ReadAllText(AppStatic.Config + @"\PTZ.txt");
            }
            catch (Exception e)
            {
                LogUtil.Error(e.Message);
            }

            _deviceView = deviceView;
            txtNote.Text = _PTZ;
        }
        private bool hex_str2int(string s, ref int i)
        {
            // The input needs exactly eight hex digits, so "ff" or "0x000000ff" is rejected.
            // Values above 7fffffff come back negative: "ffffffff" gives -1.
            var regex = new System.Text.RegularExpressions.Regex("^[0-9a-fA-F]{8}$");
            if (!regex.IsMatch(s))
                return false;
            i = Convert.ToInt32(s, 16);
            return true;
        }
        private string hex_int2str(int i)
        {
            // Pads to eight lowercase digits: 255 becomes "000000ff" and -1 becomes "ffffffff".
            return i.ToString("x8");
        }

        private void btnExecute_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var s = txtReq.Text;
                var req = 0;
                // Invalid input returns quietly and leaves the previous reply on screen.
                if (!hex_str2int(s, ref req))
                    return ;

                // Cleared before the call, so a negative return leaves an empty box instead of a
                // stale reply.
                txtResp.Text = "";
                var resp = 0;
                var ret = _deviceView.PTZW4R4(req, ref resp);
                if(ret<0)
                    return;
                txtResp.Text = hex_int2str(resp);
            }
            catch(Exception ex)
            {
                LogUtil.Error(ex.Message);
            }
        }
    }
}
