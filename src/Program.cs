/*
 * Initializes the device SDK, runs the app until its main window closes, then releases the SDK; an
 * exception skips Free and is logged and shown.
 */
using MVVM;
using System;
using System.Windows;
using LanteRel.ResourceDef;

namespace LanteRel
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            try
            {
                AppStatic.Init();
                App.Instance.DoMain();
                AppStatic.Free();
            }
            catch (Exception e)
            {
                LogUtil.Error(e.Message);
                MessageBox.Show(e.Message);
            }
        }
    }
}
